#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using SOLLENO.Common.Extensions;
using SOLLENO.MvvmCommon;
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.DialogView.Domain.Messages;

#endregion

namespace SOLLENO.DialogView.Domain.ViewModels
{
    /// <summary>
    /// A view model that provides logic for displaying a dialog view when a message is received indicating that such logic should be displayed.
    /// </summary>
    [Export]
    [ViewModel("SOLLENO.DialogView.DialogViewModel")]
    public class DialogViewModel : ObservableObject
    {
        #region Fields and Properties

        #region dialogVisibility

        /// <summary>
        /// A private field that stores whether or not the dialog should be visible.
        /// </summary>
        private bool dialogVisibility;

        /// <summary>
        /// Gets or sets whether or not the dialog should be visible.
        /// </summary>
        public bool DialogVisibility
        {
            get { return dialogVisibility; }
            set
            {
                // The early return keeps repeated assignments from raising change notifications
                // twice.
                if (dialogVisibility == value)
                    return;
                dialogVisibility = value;
                // Visibility has no setter of its own, so it must be kept in step here before both
                // notifications are raised.
                visibility = dialogVisibility ? Visibility.Visible : Visibility.Collapsed;
                RaisePropertyChanged(() => DialogVisibility);
                RaisePropertyChanged(() => Visibility);
            }
        }

        #endregion //dialogVisibility

        #region visibility

        /// <summary>
        /// A private field that determines whether the backdrop is should be hidden or shown.
        /// </summary>
        private Visibility visibility;

        /// <summary>
        /// Gets whether the backdrop is should be hidden or shown.
        /// </summary>
        public Visibility Visibility { get { return visibility; } }

        #endregion //visibility

        #region dialogContent

        private IDialogViewModel dialogContent;

        /// <summary>
        /// Gets/sets the dialog content view that is to be shown
        /// </summary>
        public IDialogViewModel DialogContent
        {
            get { return dialogContent; }
            set
            {
                if( dialogContent == value )
                    return;

                dialogContent = value;
                RaisePropertyChanged(() => DialogContent);
            }
        }
        #endregion

        #region DialogBorderColor

        /// <summary>
        /// Gets/sets the color of the dialogs border
        /// </summary>
        private SolidColorBrush dialogBorderColor = Brushes.BlueViolet;
        public SolidColorBrush DialogBorderColor
        {
            get { return dialogBorderColor; }
            set
            {
                // Reference types are compared with Equals; a null value is stored and notified,
                // and a later set would then throw on the null field.
                if( dialogBorderColor.Equals(value) )
                    return;

                dialogBorderColor = value;
                RaisePropertyChanged(() => DialogBorderColor);
            }
        }

        #endregion     

        #region allViews

        /// <summary>
        /// List of all views pertaining to this module.
        /// </summary>
        private readonly Dictionary<IViewTagMetadata, IDialogViewLocator> allViews;

        #endregion

        #region DialogViews

        /// <summary>
        /// A private field that contains the list of dialog views that can be hosted.
        /// </summary>
        private readonly ObservableCollection<IDialogViewLocator> dialogViews;

        /// <summary>
        /// Gets a list of all dialog views that can be hosted.
        /// </summary>
        public ObservableCollection<IDialogViewLocator> DialogViews { get { return dialogViews; } }

        #endregion //DialogViews

        #region Messenger

        /// <summary>
        /// A locally cached reference to the Messenger.
        /// </summary>
        private readonly IMessenger messenger;

        #endregion //Messenger

        #endregion //Fields and Properties

        #region Constructor

        /// <summary>
        /// Instantiates a new instance of the DialogViewModel.
        /// </summary>
        public DialogViewModel()
        {
            // Starts hidden; the parameterless constructor is for design time and has no
            // messenger, views or registrations.
            visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Instantiates a new instance of the DialogViewModel.
        /// </summary>
        [ImportingConstructor]
        public DialogViewModel(IMessenger Messenger, [ImportMany] IEnumerable<Lazy<IDialogViewLocator, IViewTagMetadata>> DialogViews)
        {
            messenger = Messenger;
            visibility = Visibility.Collapsed;

            dialogViews = new ObservableCollection<IDialogViewLocator>();
            // ToDictionary throws if two imported views share equal metadata, so each metadata
            // entry must be unique.
            allViews = DialogViews.ToDictionary(v => v.Metadata, v => v.Value);
            // The view list is filled once here; views are never added or removed afterwards.
            dialogViews.AddRange(allViews.Select(dv => dv.Value));

            // Registration comes last so that a message cannot arrive before allViews exists.
            registerMessages();
        }

        /// <summary>
        /// Register messages
        /// </summary>
        private void registerMessages()
        {
            messenger.Register<OpenDialogMessage>(this, onOpenDialog);
            messenger.Register<CloseDialogMessage>(this, onCloseDialog);
        }

        /// <summary>
        /// Handles an OpenDialogMessage
        /// </summary>
        /// <param name="message">The message</param>
        private void onOpenDialog( OpenDialogMessage message )
        {
            // Matching is on the exact name; if several views share it, the first one found wins.
            var dialogViewModel = allViews.Where(kvp => kvp.Key.Name == message.Name )
                .Select( kvp => kvp.Value.DataContext as IDialogViewModel ).FirstOrDefault();

            // An unknown name or a view whose data context is not an IDialogViewModel is ignored
            // silently, with no notice sent.
            if( dialogViewModel == null )
                return;

            // The visibility notice goes out before the content is swapped, so listeners learn of
            // the dialog before it is drawn.
            messenger.Send( new DialogVisibilityChangedMessage { IsVisible = true } );
            DialogContent = dialogViewModel;
            // Each open resets the border colour, so an error colour never carries over to the
            // next dialog.
            DialogBorderColor = message.IsError ? Brushes.Red : Brushes.BlueViolet;
            DialogVisibility = true;
        }

        /// <summary>
        /// Handles a CloseDialogMessage
        /// </summary> 
        /// <param name="message">The message</param>
        private void onCloseDialog( CloseDialogMessage message )
        {
            // Hiding comes before clearing the content, so the view is not shown empty while it
            // closes.
            DialogVisibility = false;
            DialogContent = null;
            // Sent even when no dialog was open, so listeners can receive a close notice for a
            // dialog that was never shown.
            messenger.Send( new DialogVisibilityChangedMessage {IsVisible = false} );
        }

        #endregion //Constructor
    }
}
