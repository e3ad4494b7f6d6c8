/*
 * Checks that MvvmContainer, composed from the same four-type catalog as the example program,
 * registers itself with MvvmLocator. It also checks that the container serves shared, new and
 * registered parts. DialogTests reuses Compose.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using SOLLENO.Common.Contracts;
using SOLLENO.Common.Services;
using SOLLENO.DialogView.Domain.ViewModels;
using SOLLENO.MvvmCommon;
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.MvvmCommon.Helpers;
using SOLLENO.MvvmCommon.Mef;
using Xunit;

// MvvmContainer keeps its catalog and container in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SOLLENO.Tests
{
    public class ContainerTests
    {
        /// <summary>
        /// Composes the parts that run under Mono, as a program does.
        /// </summary>
        public static MvvmContainer Compose()
        {
            var container = new MvvmContainer();
            container.Initialize(() => new TypeCatalog(typeof(Messenger), typeof(AsyncService),
                typeof(MessageBoxDialogViewModel), typeof(InputBoxViewModel)));
            return container;
        }

        [Fact]
        public void Initialize_SetsTheLocator_AndServesTheCatalogsParts()
        {
            var container = Compose();

            Assert.Same(container, MvvmLocator.Container);
            var messenger = container.Get<IMessenger>();
            // Get by type, Get by generic argument and GetAll all return the one shared messenger.
            Assert.Same(messenger, container.Get(typeof(IMessenger)));
            Assert.Same(messenger, container.GetAll<IMessenger>().Single());
            // A type that the catalog lacks gives null rather than an exception.
            Assert.Null(container.Get(typeof(IController)));
            // GetNew makes a fresh part instead of returning the shared one.
            Assert.NotSame(container.Get<InputBoxViewModel>(), container.GetNew<InputBoxViewModel>());
            Assert.Contains(typeof(AsyncService), container.GetTypes());
            // Only the four catalog types are listed.
            Assert.Equal(4, container.GetTypes().Count);

            // After registration, the instance answers Get for its type.
            container.RegisterInstance<IController>(new Controller());
            Assert.IsType<Controller>(container.Get<IController>());
        }

        [Fact]
        public void Initialize_RefusesARegistrarThatReturnsNoCatalog()
        {
            // A registrar whose result is not a catalog makes Initialize throw a plain Exception.
            Assert.Throws<Exception>(() => new MvvmContainer().Initialize(() => "not a catalog"));
        }

        private class Controller : IController { }
    }
}
