#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.DialogView.Domain.ViewModels;
using SOLLENO.DialogView.Domain.Contracts;

#endregion

namespace SOLLENO.DialogView.Domain.Controllers
{
    /// <summary>
    /// Class responsible for controlling the window contents based on messages received from view models.
    /// </summary>
    [Export(typeof(IController))]
    public class WindowController : IController
    {
        #region Fields and Properties

        #region viewModel

        /// <summary>
        /// A private reference to the view model that is called when a message is received from a view model.
        /// </summary>
        private WindowViewModel viewModel;

        #endregion //viewModel

        #region messenger

        /// <summary>
        /// A private reference to the messenger so that the the cleanup method can unregister as a recipient
        /// </summary>
        private IMessenger messenger;

        #endregion //messenger

        #endregion //Fields and Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the WindowController class.
        /// </summary>
        [ImportingConstructor]
        public WindowController(WindowViewModel ViewModel, IMessenger Messenger, [ImportMany] IEnumerable<Lazy<IWindowViewLocator, IViewTagMetadata>> WindowViews)
        {
            // Only the view model and messenger are kept; the WindowViews imports are accepted by
            // the constructor but never stored or read here.
            viewModel = ViewModel;
            messenger = Messenger;
        }

        #endregion //Constructor
    }
}
