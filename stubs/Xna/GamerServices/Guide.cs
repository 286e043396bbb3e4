// Stand-in for XNA 3.1 (see README.md): the Guide, with nobody signed in and nothing for sale.

using System;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The system Guide. It is never shown: nobody signs in to LIVE, the marketplace sells nothing, and the
    /// game runs as the trial. The storage selector picks the one storage device at once.
    /// </summary>
    public static class Guide
    {
        private static bool isTrialMode = true;

        /// <summary>
        /// True: the game runs as the trial. Nothing in the stand-in switches it off; a test that needs the
        /// full version sets it to false itself.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            set { isTrialMode = value; }
        }

        /// <summary>
        /// Always false: the Guide is never on screen.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Kept; no notifications appear.
        /// </summary>
        public static NotificationPosition NotificationPosition { get; set; }

        /// <summary>
        /// Signs nobody in.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        /// <summary>
        /// Sells nothing.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        /// <summary>
        /// Picks the one storage device at once and calls back before returning.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            StorageDeviceSelection result = new StorageDeviceSelection(StorageDevice.TheDevice, state);
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            StorageDeviceSelection selection = result as StorageDeviceSelection;
            if (selection == null)
            {
                throw new ArgumentException("Not a result of BeginShowStorageDeviceSelector.", "result");
            }
            return selection.Device;
        }

        /// <summary>
        /// A storage selection that completed at once.
        /// </summary>
        private sealed class StorageDeviceSelection : IAsyncResult
        {
            private readonly StorageDevice device;
            private readonly object asyncState;
            private WaitHandle waitHandle;

            public StorageDeviceSelection(StorageDevice device, object asyncState)
            {
                this.device = device;
                this.asyncState = asyncState;
            }

            public StorageDevice Device
            {
                get { return this.device; }
            }

            public object AsyncState
            {
                get { return this.asyncState; }
            }

            public WaitHandle AsyncWaitHandle
            {
                get
                {
                    if (this.waitHandle == null)
                    {
                        this.waitHandle = new ManualResetEvent(true);
                    }
                    return this.waitHandle;
                }
            }

            public bool CompletedSynchronously
            {
                get { return true; }
            }

            public bool IsCompleted
            {
                get { return true; }
            }
        }
    }
}
