namespace ElvaLor.Client.Logic.Strategies {
    /// <summary>
    /// Gives the latest text of a text input.
    /// </summary>
    public interface ISimpleInputTextProvider {
        string InputText { get; }
    }
}
