// Stand-in for the Ace client framework's intents (not served): an intent names something the
// client framework shows or does; no library here handles one, so the performer reports it.
using System.Collections.Generic;

namespace Ace.ActionsIntents.Intents
{
    public interface IIntentModel
    {
        string Name { get; }
        Dictionary<string, object> Properties { get; }
    }

    public class IntentModel : IIntentModel
    {
        public IntentModel(string name, Dictionary<string, object> properties)
        {
            Name = name;
            Properties = properties ?? new Dictionary<string, object>();
        }

        public string Name { get; }
        public Dictionary<string, object> Properties { get; }

        public static IIntentModel CreateIntentWithProperties(string name, Dictionary<string, object> properties)
        {
            return new IntentModel(name, properties);
        }
    }

    public interface IIntentPerformer
    {
        void PerformIntent(IIntentModel intent);
    }

    public class IntentPerformer : IIntentPerformer
    {
        public event Action<IIntentModel> IntentPerformed;

        public void PerformIntent(IIntentModel intent)
        {
            IntentPerformed?.Invoke(intent);
        }
    }
}
