// Replacement for the .NET Framework's WebFaultException<T>, which Mono's System.ServiceModel.Web lacks:
// thrown from a web operation, the reply carries StatusCode as its HTTP status and the detail as its body.
using System.Linq;
using System.Net;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace System.ServiceModel.Web
{
    public class WebFaultException<T> : FaultException<T>
    {
        public HttpStatusCode StatusCode { get; private set; }

        public WebFaultException(T detail, HttpStatusCode statusCode) : base(detail)
        {
            StatusCode = statusCode;
            // Mono's WebHttpBehavior has no handler for this type, so the first one thrown adds it.
            OperationContext context = OperationContext.Current;
            if (context == null)
                return;
            var handlers = context.EndpointDispatcher.ChannelDispatcher.ErrorHandlers;
            lock (handlers)
                if (!handlers.OfType<Handler>().Any())
                    handlers.Add(new Handler());
        }

        private class Handler : IErrorHandler
        {
            public bool HandleError(Exception error) { return error is WebFaultException<T>; }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                var web = error as WebFaultException<T>;
                if (web == null)
                    return;
                fault = Channels.Message.CreateMessage(version, null, web.Detail);
                fault.Properties[HttpResponseMessageProperty.Name] = new HttpResponseMessageProperty { StatusCode = web.StatusCode };
            }
        }
    }
}
