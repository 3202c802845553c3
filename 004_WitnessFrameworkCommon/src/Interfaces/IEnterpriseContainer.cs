/*
 * Contract for a dependency container that registers types and instances, optionally under a name,
 * resolves them, composes objects and lists exports of a type. Initialise takes a plugin file
 * pattern, which defaults to Witness.Plugin.*.dll.
 */
using System;
using System.Collections.Generic;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Interfaces
{
    public interface IEnterpriseContainer
    {
        T Resolve<T>();
        T Resolve<T>(string name);
        void RegisterType<TFrom, TTo>() where TTo : TFrom;
        void RegisterInstance<T>(T instance);
        void RegisterInstance<T>(string name, T instance);

        event EventHandler<OnTextMessageEventArgs> OnReportMessage;
        void ComposeParts(params object[] objectToCompose);
        IEnumerable<string> ExportsOfType(Type typeToCheck);
        void Initialise(string pluginPattern = "Witness.Plugin.*.dll");
    }
}
