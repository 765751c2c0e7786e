using System;
using System.Collections.Generic;

namespace Prilarex.Models
{
    /// <summary>
    /// The beacons in range after a ranging pass.
    /// </summary>
    public class ListChangedEventArgs : EventArgs
    {
        public ListChangedEventArgs(List<string> data)
        {
            Data = data;
        }

        public List<string> Data { get; }
    }
}
