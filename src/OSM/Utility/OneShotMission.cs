using UnityEngine.Events;

namespace OSM.Utility
{
    public abstract class OneShotMission
    {
        public event UnityAction Change;
        public event UnityAction ChangeState;

        public abstract OSMMissionInfo Info { get; }

        public abstract void StartMission();
        public abstract void CancelMission();

        /// <summary>
        /// Events can be raised only inside the class that declares them, so subclasses call these
        /// instead.
        /// </summary>
        protected void RaiseChange()
        {
            if (Change != null) Change();
        }

        protected void RaiseChangeState()
        {
            if (ChangeState != null) ChangeState();
        }
    }
}
