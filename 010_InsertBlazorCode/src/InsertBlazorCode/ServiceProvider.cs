using System;
using System.Collections.Generic;

namespace InsertBlazorCode
{
    /// <summary>
    /// The container that ViewModelBase sets up and the services it fetches from it.
    /// </summary>
    public interface IIOCProvider
    {
        void SetupContainer();

        T GetTypeFromContainer<T>();
    }

    public interface IMessageBoxService
    {
    }

    public interface IUIVisualizerService
    {
    }

    /// <summary>
    /// The services a view model has fetched, by type.
    /// </summary>
    public class ServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Add(Type type, object service)
        {
            services[type] = service;
        }

        public T Resolve<T>()
        {
            return (T)services[typeof(T)];
        }
    }
}
