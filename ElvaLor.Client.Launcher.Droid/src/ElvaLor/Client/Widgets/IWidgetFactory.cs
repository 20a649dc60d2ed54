namespace ElvaLor.Client.Widgets
{
    /// <summary>
    /// Makes the client's widgets; the renderer names it through an alias.
    /// </summary>
    public interface IWidgetFactory
    {
    }
}
