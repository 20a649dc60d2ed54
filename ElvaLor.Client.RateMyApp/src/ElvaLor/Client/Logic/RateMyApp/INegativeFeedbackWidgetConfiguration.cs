namespace ElvaLor.Client.Logic.RateMyApp {
    /// <summary>
    /// Configuration of the feedback form widget.
    /// </summary>
    public interface INegativeFeedbackWidgetConfiguration {
    }
}
