/*
 * Creates the cheat-eligibility record and registers it with the client's server under its type.
 * When finalized, it unregisters that type and then resets the record to its defaults.
 */
namespace RENNOTIA.Client
{
    public class SGRecordService : ISGRecordService
    {
        protected ISGClient Client { get; set; }

        public SGCanCheatFeature CanCheat { get; private set; }

        public SGRecordService(ISGClient client)
        {
            Client = client;
            // Server Records
            CanCheat = new SGCanCheatFeature();
            Client.Server.AddRecord<SGCanCheatFeature>(CanCheat);
        }

        ~SGRecordService()
        {
            Client.Server.RemoveRecord<SGCanCheatFeature>();
            ResetAllRecordsToDefault();
        }

        public virtual void ResetAllRecordsToDefault()
        {
            CanCheat.ResetToDefaults();
        }
    }
}
