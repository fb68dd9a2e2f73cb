using OSM.Utility;

namespace OSM
{
    /// <summary>
    /// Starting sets State Start, adds the mission and raises ChangeState. Complete, fail and cancel end
    /// a started mission only: they set the state, end the mission and raise ChangeState.
    /// </summary>
    public abstract class OSMMissionTemplate : OneShotMission
    {
        protected OSMMissionInfo info;

        public override OSMMissionInfo Info { get { return info; } }

        protected abstract void AddMission();
        protected abstract void EndMission();

        public override void StartMission()
        {
            info.State = OSMMissionState.Start;
            AddMission();
            RaiseChangeState();
        }

        public override void CancelMission()
        {
            End(OSMMissionState.Cancel);
        }

        protected void CompleteMission()
        {
            End(OSMMissionState.Complete);
        }

        protected void FailMission()
        {
            End(OSMMissionState.Fail);
        }

        protected void OnChange()
        {
            RaiseChange();
        }

        private void End(OSMMissionState state)
        {
            if (info.State != OSMMissionState.Start) return;
            info.State = state;
            EndMission();
            RaiseChangeState();
        }
    }
}
