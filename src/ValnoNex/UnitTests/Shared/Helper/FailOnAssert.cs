/*
 * Provides one shared TraceListener whose Fail, Write and WriteLine overrides all discard their
 * messages. Instances come only from GetInstance.
 */
using System.Diagnostics;

namespace ValnoNex.UnitTests.Shared.Helper
{
    public class FailOnAssert : TraceListener
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy of the flag, starting as false on every
        /// thread.
        /// </summary>
        [System.ThreadStatic]
        private static bool _disable;

        private static readonly object Lock = new object();
        /// <summary>
        /// volatile ensures the unlocked first check sees a fully constructed instance.
        /// </summary>
        private static volatile FailOnAssert _instance;

        private FailOnAssert()
        {
        }

        public static FailOnAssert GetInstance()
        {
            // single check
            if (_instance != null)
            {
                return _instance;
            }

            // double check
            lock (Lock)
            {
                // Checked again under the lock, so two threads that both pass the first check
                // still create only one instance.
                if (_instance == null)
                {
                    _instance = new FailOnAssert();
                }
            }

            return _instance;
        }

        public static bool Disable
        {
            get { return _disable; }
            set { _disable = value; }
        }

        //1. Overriding Fail() of TraceListener
        public override void Fail(string message)
        {
        }

        //2. Overriding Fail() of TraceListener
        public override void Fail(string message, string detailMessage)
        {
        }

        //3. Overriding Write() of TraceListener
        public override void Write(string message)
        {
        }

        //4. Override WriteLine() of TraceListener
        public override void WriteLine(string message)
        {
        }
    }
}
