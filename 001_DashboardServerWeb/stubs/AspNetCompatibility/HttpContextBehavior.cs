// Stand-in for IIS's ASP.NET compatibility mode, which Mono's WCF host lacks: HttpContext.Current is
// null inside an operation there. This service behaviour gives each call an HttpContext whose User
// comes from the forms-authentication cookie of the request, as IIS would.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Web.Security;

namespace AspNetCompatibility
{
    /// <summary>
    /// The service model configuration reads BehaviorType and calls CreateBehavior, so this
    /// behaviour can be switched on from configuration.
    /// </summary>
    public class HttpContextBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(HttpContextBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new HttpContextBehavior();
        }
    }

    /// <summary>
    /// One instance acts as both the service behaviour and the call initializer for every
    /// operation, so it keeps no per-call fields: BeforeInvoke sets HttpContext.Current and
    /// AfterInvoke clears it around each operation call.
    /// </summary>
    public class HttpContextBehavior : IServiceBehavior, ICallContextInitializer
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Runs when the host opens and adds this object to every operation of every endpoint on
        /// every channel dispatcher, so each call to any operation passes through BeforeInvoke and
        /// AfterInvoke.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channel in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpoint in channel.Endpoints)
                {
                    foreach (DispatchOperation operation in endpoint.DispatchRuntime.Operations)
                    {
                        operation.CallContextInitializers.Add(this);
                    }
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            // The request URL is the message's To address; the response writes to TextWriter.Null,
            // so nothing written to it reaches the caller.
            var context = new HttpContext(new HttpRequest("", message.Headers.To.ToString(), ""), new HttpResponse(TextWriter.Null));
            // Starts with an empty-named principal that has no roles, so User is never null, even
            // without a cookie or HTTP property.
            context.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);
            object property;
            // The HTTP property is present only for messages that came over HTTP; for others the
            // anonymous user stays.
            if (message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
            {
                string cookies = ((HttpRequestMessageProperty)property).Headers[HttpRequestHeader.Cookie];
                FormsAuthenticationTicket ticket = FindTicket(cookies);
                // An expired ticket counts as no ticket, and the user gets no roles either way.
                if (ticket != null && !ticket.Expired)
                {
                    context.User = new GenericPrincipal(new FormsIdentity(ticket), new string[0]);
                }
            }
            // Returning null hands AfterInvoke a null correlation state, which it does not use.
            HttpContext.Current = context;
            return null;
        }

        public void AfterInvoke(object correlationState)
        {
            // Clears the context so it does not outlive this call.
            HttpContext.Current = null;
        }

        /// <summary>
        /// Reads a Cookie header such as "lang=en; X=ABC"; if X is the forms cookie name, the
        /// header splits at ';' and is trimmed to "X=ABC", and the method returns Decrypt("ABC").
        /// </summary>
        private static FormsAuthenticationTicket FindTicket(string cookies)
        {
            if (string.IsNullOrEmpty(cookies))
            {
                return null;
            }
            foreach (string cookie in cookies.Split(';'))
            {
                // A count of 2 splits only at the first '=', so "k=a=b" gives "k" and "a=b" and
                // the value stays whole.
                string[] pair = cookie.Trim().Split(new[] { '=' }, 2);
                // The first cookie with the forms name decides; later ones are not looked at.
                if (pair.Length == 2 && pair[0] == FormsAuthentication.FormsCookieName)
                {
                    try
                    {
                        return FormsAuthentication.Decrypt(pair[1]);
                    }
                    catch (ArgumentException)
                    {
                        return null;
                    }
                }
            }
            return null;
        }
    }
}
