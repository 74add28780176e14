/*
 * Builds a WCF channel for contract T using SOAP 1.2 with UTF-8 text encoding, picking HTTPS or
 * HTTP transport from the URL prefix. An optional callback can adjust the binding, transport,
 * address and factory first. Failures are logged, shown to the user and recorded in IsError.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Windows.Forms;

namespace brasavel
{
    public class WebServiceClient<T> : IDisposable
    {
        private readonly T _channel;
        private readonly IClientChannel _clientChannel;
        private readonly ChannelFactory<T> _factory;
        /// <summary>
        /// Set only in the constructor; when true, Channel and ClientChannel were never assigned.
        /// </summary>
        public readonly bool IsError;

        public WebServiceClient(String url) : this(url, null)
        {
        }

        public WebServiceClient(String url, Action<CustomBinding, HttpTransportBindingElement,
            EndpointAddress, ChannelFactory> init)
        {
            LoggerIC.InitLogger();

            IsError = false;
            try
            {
                var binding = new CustomBinding();
                binding.Elements.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8));

                var transport = url.StartsWith("https", StringComparison.InvariantCultureIgnoreCase)
                    ? (HttpTransportBindingElement) new HttpsTransportBindingElement()
                    : new HttpTransportBindingElement();
                binding.Elements.Add(transport);

                var address = new EndpointAddress(url);


                var factory = _factory = new ChannelFactory<T>(binding, address);

                // Runs before CreateChannel, so its settings are in place when the channel is
                // built.
                init?.Invoke(binding, transport, address, factory); //вызовется если не null

                // The created proxy implements both IClientChannel and T, so both fields hold one
                // object.
                _clientChannel = (IClientChannel) factory.CreateChannel();


                _channel = (T) _clientChannel;
            }
            catch (Exception ex)
            {
                LoggerIC.Log.Error("WebServiceClient: " + ex.Message);
                _factory?.Abort();
                MessageBox.Show(ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The exception is not rethrown, so callers must check IsError before using
                // Channel.
                IsError = true;
            }

        }


        public T Channel => this._channel;
        public IClientChannel ClientChannel => this._clientChannel;

        public void Dispose()
        {
            // Null-conditional because construction may fail before the channel is created.
            this._clientChannel?.Dispose();
            ((IDisposable) this._factory)?.Dispose();
        }
    }
}
