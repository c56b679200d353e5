namespace IIpInterfaceProxy.DispatchAdapter
{
    using System;

    /// <summary>
    /// To be implemented by the application to dispatch on UI thread. 
    /// 
    /// The proxy must assure that all events are dispatched on the UI thread. 
    /// Because it is running in a private thread collected from the pool of worker threads, the proxy is unaware of which thread is the UI thread. 
    /// If a proxy accesses a control from the thread from the pool of worker threads, it will cause an exception.
    /// If a proxy accesses a control from the UI thread, there will not exist any problem.
    /// </summary>
    public interface IDispatchOnUiThread
    {
        /// <summary>
        /// Invoke does not return until the specified delegate has completed executing on the UI thread.
        /// </summary>
        /// <param name="action">The delegate to execute on the UI thread</param>
        void Invoke(Action action);
    }
}
