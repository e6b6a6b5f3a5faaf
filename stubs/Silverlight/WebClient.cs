// Stand-in for the Silverlight runtime: Silverlight's WebClient. Like Silverlight's, it buffers the
// whole response, so Result is a seekable stream, and the completion arrives on the Dispatcher.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Windows;

namespace System.Net
{
    public class WebClient
    {
        private static readonly HttpClient Http = new HttpClient();

        public event OpenReadCompletedEventHandler OpenReadCompleted;

        public async void OpenReadAsync(Uri address) {
            var dispatcher = Deployment.Current.Dispatcher;
            Stream result = null;
            Exception error = null;
            try {
                result = new MemoryStream(await Http.GetByteArrayAsync(address));
            } catch (Exception ex) {
                error = ex;
            }
            dispatcher.BeginInvoke(() => OpenReadCompleted?.Invoke(this, new OpenReadCompletedEventArgs(result, error)));
        }
    }

    public delegate void OpenReadCompletedEventHandler(object sender, OpenReadCompletedEventArgs e);

    public class OpenReadCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly Stream result;

        internal OpenReadCompletedEventArgs(Stream result, Exception error) : base(error, false, null) {
            this.result = result;
        }

        /// <summary>
        /// The response; a failed download throws here, as in Silverlight.
        /// </summary>
        public Stream Result {
            get {
                RaiseExceptionIfNecessary();
                return result;
            }
        }
    }
}
