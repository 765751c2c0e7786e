// Stand-in for Xamarin.Essentials' Share: the device shows a shared text as the line "[share] <text>" on its console.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class ShareTextRequest
    {
        public string Text { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.Out.WriteLine("[share] " + request.Text);
            return Task.CompletedTask;
        }
    }
}
