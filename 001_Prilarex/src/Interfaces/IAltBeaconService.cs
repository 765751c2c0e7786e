/*
 * Wraps a platform beacon scanner. Callers initialize it, then start monitoring and ranging, and
 * receive updates through two events.
 */
using Prilarex.GlobalClasses;
using Prilarex.Models;
using System.Collections.Generic;
using System;

namespace Prilarex.Interfaces
{
    /// <summary>
    /// Alt beacon service.
    /// </summary>
    public interface IAltBeaconService
    {
        void InitializeService();

        void StartMonitoring();

        void StartRanging();

        /// <summary>
        /// Raised with the changed list in ListChangedEventArgs.
        /// </summary>
        event EventHandler<ListChangedEventArgs> ListChanged;

        event EventHandler DataClearing;

        /// <summary>
        /// Returns beacon ids as strings.
        /// </summary>
        List<string> PegarIdsIos();

    }
}
