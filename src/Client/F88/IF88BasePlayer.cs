namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// The profile every player has, the local one and the ones social updates carry: the server's
    /// id, the user id and the name.
    /// </summary>
    public interface IF88BasePlayer
    {
        int ID { get; }

        string UUID { get; }

        string FirstName { get; }
    }
}
