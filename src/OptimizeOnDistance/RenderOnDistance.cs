/*
 * Hides a renderer when the player's tracked transform is farther than a clamped distance and
 * shows it again when the player comes closer. GetRenderData fills RenderData with the renderer,
 * its position at that moment and the squared clamped distance. Init removes the component unless
 * DontRegister is set; in that case Update checks the distance itself every frame. isRenderer
 * mirrors the renderer's enabled state so the renderer is changed only when visibility flips.
 */
using UnityEngine;

namespace OptimizeOnDistance
{
    [System.Serializable]
    public class RenderData
    {
        public Renderer Renderer;
        public byte isRenderer;
        public Vector3 StaticPosition;
        public float SqrDistance;
    }

    public class RenderOnDistance : MonoBehaviour
    {
        public bool DontRegister;
        public float Dist = 100;

        [HideInInspector]
        public RenderData data;
        private Vector3 targetPos;
        private Vector3 tmpV3;
        Transform TF;

        void Awake()
        {
            Init();
        }

        void Init()
        {
            data.Renderer = GetComponent<Renderer>();
            // Without a Renderer on the object the component removes itself.
            if (!data.Renderer) { Destroy(this); return; }
            GetRenderData();
                
            if (!DontRegister) Destroy(this);
            else TF = transform;
        }

        public RenderData GetRenderData () {
            if(data == null) data = new RenderData();
            
            data.Renderer = GetComponent<Renderer>();
            if (!data.Renderer) { Destroy(this); return null; }

            data.StaticPosition = transform.position;
            // Squared so Update can skip a square root; Dist 100 gives 10000, which is then held
            // between the StaticData minimum and maximum.
            data.SqrDistance = Mathf.Clamp(Dist * Dist, StaticData.MinRenderSqrDistance, StaticData.MaxRenderSqrDistance);

            // A clamped value of zero or less starts the renderer hidden.
            data.Renderer.enabled = data.SqrDistance > 0;
            data.isRenderer = data.SqrDistance > 0 ? (byte)1 : (byte)0;
            return data;
        }

        void Update()
        {
            if (PlScrN.CurrentObjectPlayerControl == null)
            {
                return;
            }
            
            targetPos = PlScrN.CurrentObjectPlayerControl.position;
            float x = targetPos.x;
            float y = targetPos.y;
            float z = targetPos.z;
            // Uses the current position rather than StaticPosition, so a moving object is measured
            // where it is.
            tmpV3 = TF.position;
            // A player at offset (60, 0, 80) gives 3600 + 6400 = 10000, which is not greater than
            // a limit of 10000, so the object stays visible.
            if ((x - tmpV3.x) * (x - tmpV3.x) + (y - tmpV3.y) * (y - tmpV3.y) + (z - tmpV3.z) * (z - tmpV3.z) > data.SqrDistance)
            {
                if (data.isRenderer == 1)
                {
                    data.Renderer.enabled = false;
                    data.isRenderer = 0;
                }
            }
            else
            {
                if (data.isRenderer == 0)
                {
                    data.Renderer.enabled = true;
                    data.isRenderer = 1;
                }
            }
        }
    }
}
