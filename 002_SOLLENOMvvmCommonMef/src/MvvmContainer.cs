/*
 * Wraps a MEF composition container behind IMvvmContainer so that parts can be resolved by type.
 * Initialize must run first: it fills the static catalog and container fields and hands this
 * instance to MvvmLocator, and every other method reads those fields. Get and GetAll return
 * exports under their own creation policy, while GetNew asks only for non-shared instances.
 */
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.MvvmCommon.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;

namespace SOLLENO.MvvmCommon.Mef
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IMvvmContainer))]
    public class MvvmContainer : IMvvmContainer
    {
        /// <summary>
        /// Static, so every MvvmContainer instance shares one catalog and one container.
        /// </summary>
        private static ComposablePartCatalog catalog = null;

        private static CompositionContainer container = null;

        public void Initialize<T>(Func<T> Registrar)
        {
            // Any registrar result that is not a ComposablePartCatalog becomes null through the
            // cast and is rejected below.
            catalog = Registrar() as ComposablePartCatalog;
            if (catalog == null)
            {
                throw new Exception("Return from Registrar() must be ComposablePartCatalog.");
            }
            container = new CompositionContainer(catalog);
            // set the MvvmLocator container to us.
            MvvmLocator.Container = this;
        }

        public void RegisterInstance<T>(T instance)
        {
            AttributedModelServices.ComposeExportedValue(container, instance);
        }

        public Object Get(Type Type)
        {
            // Takes the first matching export and returns null when there is none, whereas Get<T>
            // lets GetExportedValue throw for zero or several matches.
            var Object = container.GetExports(Type, null, null).FirstOrDefault();
            if (Object != null)
            {
                return Object.Value;
            }
            return null;
        }
        public T Get<T>()
        {
            return container.GetExportedValue<T>();
        }

        public T GetNew<T>()
            where T : class
        {
            // Requiring the NonShared policy matches only parts that allow non-shared creation, so
            // each call builds a fresh instance.
            var ExportSet = container.GetExports(new ContractBasedImportDefinition(
                    AttributedModelServices.GetContractName(typeof(T)),
                    AttributedModelServices.GetTypeIdentity(typeof(T)),
                    null,
                    ImportCardinality.ZeroOrMore,
                    isRecomposable: false,
                    isPrerequisite: false, requiredCreationPolicy: CreationPolicy.NonShared));
            // SingleOrDefault throws if more than one part matches.
            var Export = ExportSet.SingleOrDefault();
            if (Export != null)
            {
                return Export.Value as T;
            }
            return default(T);
        }

        public IEnumerable<T> GetAll<T>()
        {
            return container.GetExportedValues<T>();
        }

        public List<Type> GetTypes()
        {
            // GetPartType reads the reflection model, so each part is expected to come from
            // attributed types.
            return catalog.Parts.Select(part => ReflectionModelServices.GetPartType(part).Value).ToList();
        }
    }
}
