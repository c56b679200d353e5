using System;

namespace Backbone.Utilities.Caliburn.Micro
{
    /// <summary>
    /// Handlers are called through PublicationThreadMarshaller unless Publish is given its own
    /// marshal action.
    /// </summary>
    public interface IEventAggregator
    {
        Action<Action> PublicationThreadMarshaller { get; set; }
        bool HandlerExistsFor(Type messageType);
        void Subscribe(object subscriber);
        void Unsubscribe(object subscriber);
        void Publish(object message);
        void Publish(object message, Action<Action> marshal);
    }
    /// <summary>
    /// Marks a subscriber; the generic IHandle says which messages it takes.
    /// </summary>
    public interface IHandle
    {
    }
    /// <summary>
    /// A subscriber receives every published message of TMessage type.
    /// </summary>
    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }
}
