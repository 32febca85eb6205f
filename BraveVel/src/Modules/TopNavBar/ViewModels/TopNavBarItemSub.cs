/*
 * Mirrors the selected state of one top bar button for a view model that does not own the items.
 * It subscribes to TopNavBarItemIsSelectedEvent on the publisher's thread. It copies the value of
 * each event whose button kind and property name both match its own. The parameterless constructor
 * passes no event aggregator.
 */
using BraveVel.Modules.TopNavBar.Enums;
using BraveVel.Modules.TopNavBar.Events;
using BraveVel.Modules.TopNavBar.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace BraveVel.Modules.TopNavBar.ViewModels
{
    public sealed class TopNavBarItemSub : SubViewModelBase<TopNavBarItemIsSelectedEvent, TopNavBarItemIsSelectedEventArgs>
    {
        public TopNavBarItemSub() : this(null, new TopNavButtonMap()) { }

        public TopNavBarItemSub(EventAggregator eventAggregator, TopNavButtonMap buttonMap)
            : this(eventAggregator, buttonMap.Button, buttonMap.Name) { }

        public TopNavBarItemSub(EventAggregator eventAggregator, TopNavButton button, string isSelectedName) : base(eventAggregator, false)
        {
            Button = button;
            IsSelectedName = isSelectedName;
            // Handlers run on the publisher's thread, so IsSelected changes are applied in the
            // order they are published.
            SubscribeToEventAggregator(ThreadOption.PublisherThread);
        }

        // ************************************************** PROPERTIES

        public TopNavButton Button
        {
            get;
            private set;
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get => _IsSelected;
            // Change notification is raised under IsSelectedName rather than IsSelected, so
            // listeners such as TopNavBarSubBase see the configured name as the changed property.
            private set => SetProperty(ref _IsSelected, value, IsSelectedName);
        }

        public string IsSelectedName
        {
            get;
            private set;
        }

        // ************************************************** EVENT HANDLERS

        protected override void OnChangeCallBack(TopNavBarItemIsSelectedEventArgs e)
        {
            // Both checks are needed because several buttons can share a kind, such as Custom, and
            // are then told apart only by name.
            if (e.Filter != Button)
            {
                return;
            }

            if (e.PropertyName != IsSelectedName)
            {
                return;
            }

            IsSelected = e.Value;
        }
    }
}
