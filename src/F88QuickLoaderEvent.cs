/// <summary>
/// Message with one flag. The social zone popup broadcasts it with true before a collect-all and
/// with false when the collect-all ends.
/// </summary>
public class F88QuickLoaderEvent  {
    public bool Enable;
    public F88QuickLoaderEvent(bool enable)
    {
        Enable = enable;
    }
}
