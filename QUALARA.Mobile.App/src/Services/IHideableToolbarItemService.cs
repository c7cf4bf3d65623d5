using CommunityToolkit.Mvvm.ComponentModel;

namespace QUALARA.Mobile.App.Services;

/// <summary>
/// Shows or hides toolbar items based on view model state. The given propertyName must match the
/// name that the view model raises in PropertyChanged, for example by using nameof; otherwise the
/// visibility never updates. Each item starts hidden until the first evaluation. The accessor runs
/// again on every change of that property, so it must return a value that reflects the new state
/// rather than a reference to the same mutated instance.
/// </summary>
public interface IHideableToolbarItemService
{
    /// <summary>
    /// Add and adapt a <see cref="ToolbarItem"/> to be visible based upon the given predicate expression 
    /// </summary>
    /// <param name="toolbarItems">List of all previously added <see cref="ToolbarItem"/>s</param>
    /// <param name="toolbarItem">The <see cref="ToolbarItem"/> that shall be added to the list of all previously added <see cref="ToolbarItem"/>s</param>
    /// <param name="viewModel">The implementation of the <see cref="ObservableRecipient"/> that contains the properties of interest</param>
    /// <param name="propertyName">The name of the property that shall be observed to update the <paramref name="toolbarItem"/>'s visibility depending on the <paramref name="visibilityPredicate"/></param>
    /// <param name="propertyAccessor">An accessor that returns the property of interest. The accessor is evaluated everytime the observed property has been changed. So if the property is an array and it is only added to then the array instance does not change i.e. the accessor function must really create a new instance of the array after the property has been changed. Here is an example to clarify the situation: <br/><br/> First try: <code>() => this.StringArrayProperty</code> <br/><br/> If the array instance of <paramref name="this.StringArrayProperty"/> remains constant the value of <paramref name="this.StringArrayProperty"/> will be evaluated only once. Evaluation is lazy by requiring <seealso cref="System.Func"/>. Second try: <code>() => this.StringArrayProperty?.Length == 0</code> <br/><br/> In this example it would work since the result of evaluating this lambda corresponds with the result of the visibilityPredicate. So either <code>true == true</code> or <code>false == false</code>.</param>
    /// <param name="visibilityPredicate">The predicate that is evaluated with the result of the <paramref name="propertyAccessor"/> in order to determine the <see cref="ToolbarItem"/>'s visibility</param>
    /// <remarks>Initial state for visibility <paramref name="toolbarItem"/>s is set to invisible</remarks>
    void AddHideableToolbarItem<TProperty>(IList<ToolbarItem> toolbarItems, ToolbarItem toolbarItem, ObservableRecipient viewModel, string propertyName, Func<TProperty> propertyAccessor, Func<TProperty, bool> visibilityPredicate);
}
