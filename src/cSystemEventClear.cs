/// <summary>
/// Every GameSystem hook is empty, so this state does nothing and never changes state on its own.
/// </summary>
public class cSystemEventClear : GameSystem {

    public override void Start()
    {
    }

    public override void Update()
    {
    }

    public override void End(eState nextState)
    {
    }

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }

}
