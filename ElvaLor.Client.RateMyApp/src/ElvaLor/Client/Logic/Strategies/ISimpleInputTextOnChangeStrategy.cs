namespace ElvaLor.Client.Logic.Strategies {
    /// <summary>
    /// Told the full text of a text input after each change.
    /// </summary>
    public interface ISimpleInputTextOnChangeStrategy {
        void OnInputChange(string inputText);
    }
}
