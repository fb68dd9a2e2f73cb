/*
 * Damages and knocks down a character struck by a ridden car, with separate speed thresholds and
 * damage scales for the player and for others.
 */
using UnityEngine;

public class CollisionManager
{
    public static void CollisionEnterCharacter(CharAbout character, Collision coll)
    {
        AboutCar about = coll.gameObject.GetComponent<AboutCar>();
        if (about != null && about.Controller.IsCarRiding())
        {
            float carSpeed = about.RB.velocity.magnitude;
            bool isPlayer = character.GO == PlScrN.Info.GO;
            if (isPlayer)
            {
                if (carSpeed >= 3f)
                {
                    // Damage equals speed, truncated and capped at 20, so 8.7 gives 8.
                    character.LifeControl.TakeDamage((int)Mathf.Clamp(carSpeed, 0f, 20f), true, about.GO);
                    character.Character.FallBackAndGetUp();
                }
            }
            else
            {
                if (carSpeed >= 1.5f)
                {
                    // Non-players take five times the speed, capped at 100, so 4 gives 20.
                    character.LifeControl.TakeDamage((int)Mathf.Clamp(carSpeed * 5f, 0f, 100f), true, about.GO);
                    character.Character.FallBackAndGetUp();
                    if (PlCtrl.I.CarControl.IsPlayerCar(about))
                    {
                        // Adds 20 stars scaled by speed over health, or the full 20 when speed
                        // exceeds health, so speed 5 at health 50 gives 2.
                        CopContrlN.Instance.AddCrimeStar((int)(20f * ((carSpeed > character.LifeControl.Health) ? 1f : (carSpeed / character.LifeControl.Health))));
                    }
                }
            }
        }
    }
}
