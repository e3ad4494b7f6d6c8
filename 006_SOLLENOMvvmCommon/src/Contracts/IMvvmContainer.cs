/*
 * Declares the container that a program fills once from a registrar and then asks for shared
 * parts, new parts, all parts, or their types.
 */
using System;
using System.Collections.Generic;

namespace SOLLENO.MvvmCommon.Contracts
{
    public interface IMvvmContainer
    {
        void Initialize<T>(Func<T> Registrar);

        void RegisterInstance<T>(T instance);

        Object Get(Type Type);

        T Get<T>();

        T GetNew<T>() where T : class;

        IEnumerable<T> GetAll<T>();

        List<Type> GetTypes();
    }
}
