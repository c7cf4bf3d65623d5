/*
 * Shows or hides a toolbar item according to a predicate over one view-model property,
 * re-evaluating it whenever that property raises PropertyChanged. AddHideableToolbarItem applies
 * the current state at once and then subscribes a closure to the view model. UpdateVisibility adds
 * or removes the item through the application dispatcher. The handler and view model are kept in
 * single fields, so Dispose detaches only the subscription made by the most recent
 * AddHideableToolbarItem call.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;
using Application = Microsoft.Maui.Controls.Application;

namespace QUALARA.Mobile.App.Services;

public class HideableToolbarItemService : IHideableToolbarItemService, IDisposable
{
    private PropertyChangedEventHandler _propertyChangedEventHandler;
    private ObservableRecipient _viewModel;

    public void AddHideableToolbarItem<TProperty>(
        IList<ToolbarItem> toolbarItems,
        ToolbarItem toolbarItem,
        ObservableRecipient viewModel,
        string propertyName,
        Func<TProperty> propertyAccessor,
        Func<TProperty, bool> visibilityDelegate)
    {
        // Applies the predicate once up front, so the item is already in the right state before
        // any change notification arrives.
        UpdateVisibility<TProperty>(toolbarItems, toolbarItem, propertyAccessor, visibilityDelegate);

        _propertyChangedEventHandler = (sender, e) =>
        {
            // The view model raises PropertyChanged for all of its properties, so only
            // notifications naming the watched property trigger a re-evaluation.
            if (e.PropertyName == propertyName)
            {
                UpdateVisibility<TProperty>(toolbarItems, toolbarItem, propertyAccessor, visibilityDelegate);
            }
        };

        _viewModel = viewModel;
        (_viewModel as INotifyPropertyChanged).PropertyChanged += _propertyChangedEventHandler;
    }

    public void Dispose()
    {
        (_viewModel  as INotifyPropertyChanged).PropertyChanged -= _propertyChangedEventHandler;
    }

    private void UpdateVisibility<TProperty>(
        IList<ToolbarItem> toolbarItems,
        ToolbarItem toolbarItem,
        Func<TProperty> propertyAccessor,
        Func<TProperty, bool> visibilityPredicate)
    {
        // The predicate runs on the calling thread, but the collection is changed only inside
        // dispatched actions.
        bool conditionMatched = visibilityPredicate(propertyAccessor());

        if (conditionMatched && false == toolbarItems.Contains(toolbarItem))
        {
            Application.Current.Dispatcher.Dispatch(() =>
            {
                // Checked again inside the dispatched action because two notifications can both
                // see the item missing before either action runs. For example, with two quick
                // changes to true, both queue an add, and the second finds the item already
                // present and skips it.
                if (false == toolbarItems.Contains(toolbarItem))
                {
                    toolbarItems.Add(toolbarItem);
                }
            });
        }
        else if (false == conditionMatched && toolbarItems.Contains(toolbarItem))
        {
            Application.Current.Dispatcher.Dispatch(() => toolbarItems.Remove(toolbarItem));
        }
    }
}
