/*
 * A view model, exported through MEF, that a window binds to. It exposes three replaceable
 * delegates (Show, Activate and Focus), async commands for the window's Initialized, Loaded and
 * Closing events, a content view model and a collection of view locators. Each settable property
 * keeps the current value when it is assigned an equal one. It raises PropertyChanged only on a
 * real change, so bindings are not refreshed needlessly.
 */
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.MvvmCommon;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;

namespace SOLLENO.DialogView.Domain.ViewModels
{
    [Export]
    [ViewModel("SOLLENO.DialogView.WindowViewModel")]
    public class WindowViewModel : ObservableObject
    {
        #region Fields
        /// <summary>
        /// The event commands stay null until something assigns them, because this class never
        /// creates them.
        /// </summary>
        private RelayCommandAsync<System.ComponentModel.CancelEventArgs> closing;
        private RelayCommandAsync<EventArgs> initialized;
        private RelayCommandAsync<System.Windows.RoutedEventArgs> loaded;
        private IWindowViewModel windowContent;

        /// <summary>
        /// The collection is created once in the constructor and is never replaced. Changes to it
        /// reach bindings through collection notifications, not through PropertyChanged.
        /// </summary>
        private readonly ObservableCollection<IWindowViewLocator> windowViews;

        /// <summary>
        /// The defaults are no-ops. Show does nothing, while Activate and Focus return true, so
        /// callers can invoke them before real window actions are supplied.
        /// </summary>
        private Action show = () => { };
        private Func<bool> activate = () => true;
        private Func<bool> focus = () => true;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the view locator collection is built here, and every other field keeps its
        /// initializer value or null.
        /// </summary>
        public WindowViewModel()
        {
            windowViews = new ObservableCollection<IWindowViewLocator>();
        }
        #endregion

        #region Properties
        public Action Show
        {
            get { return show; }
            set
            {
                // Delegate equality compares both the target and the method. Assigning the same
                // delegate again therefore changes nothing and raises no notification.
                if (show == value)
                {
                    return;
                }

                show = value;
                RaisePropertyChanged(() => Show);
            }
        }

        public Func<bool> Activate
        {
            get { return activate; }
            set
            {
                if (activate == value)
                {
                    return;
                }

                activate = value;
                RaisePropertyChanged(() => Activate);
            }
        }

        public Func<bool> Focus
        {
            get { return focus; }
            set
            {
                if (focus == value)
                {
                    return;
                }

                focus = value;
                RaisePropertyChanged(() => Focus);
            }
        }

        /// <summary>
        /// The property is read-only, so callers add or remove locators but cannot swap the
        /// collection.
        /// </summary>
        public ObservableCollection<IWindowViewLocator> WindowViews
        {
            get { return windowViews; }
        }

        public RelayCommandAsync<EventArgs> Initialized
        {
            get { return initialized; }
            set
            {
                if (initialized == value)
                {
                    return;
                }

                initialized = value;
                RaisePropertyChanged(() => Initialized);
            }
        }

        public RelayCommandAsync<System.ComponentModel.CancelEventArgs> Closing
        {
            get { return closing; }
            set
            {
                if (closing == value)
                {
                    return;
                }

                closing = value;
                RaisePropertyChanged(() => Closing);
            }
        }

        public RelayCommandAsync<System.Windows.RoutedEventArgs> Loaded
        {
            get { return loaded; }
            set
            {
                if (loaded == value)
                {
                    return;
                }

                loaded = value;
                RaisePropertyChanged(() => Loaded);
            }
        }

        public IWindowViewModel WindowContent
        {
            get { return windowContent; }
            set
            {
                // For an interface type, == compares references. Assigning an equal but distinct
                // content object still counts as a change.
                if (windowContent == value)
                {
                    return;
                }

                windowContent = value;
                RaisePropertyChanged(() => WindowContent);
            }
        }
        #endregion
    }
}
