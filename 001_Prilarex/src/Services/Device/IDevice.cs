/*
 * Declares one asynchronous call that sends device details with a base URL and returns a Response.
 */
using System;
using Plugin.DeviceInfo.Abstractions;
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Device
{
    public interface IDevice
    {
        /// <summary>
        /// Platform and Idiom come from Plugin.DeviceInfo.Abstractions, and Version is
        /// System.Version.
        /// </summary>
        Task<Response> AddDataDeviceHome(string urlBase, string idcript, string idDevice, string model, Platform platform, string version, string device_name, Version versionNumber, Idiom idiom, bool isdevice, string manufacturer, string appversion, string appbuild, string device_id_noti);
    }
}
