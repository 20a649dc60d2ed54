using Ace.Core.Interactions;
using Ace.Widgets.Presentation;

namespace ElvaLor.Client.Logic.RateMyApp {
    /// <summary>
    /// The rating prompt's view; it reports the player's choice as an interaction.
    /// </summary>
    public interface IRateMyAppWidgetPresenter : IWidgetPresenter, IInteractionObservable {
    }
}
