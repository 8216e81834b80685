/*
 * Reports the state of the connection chain GlobalApp.Current.sfsclient → smartfox → MySelf
 * through one shared instance, built once by the static constructor and reached via
 * ConnectionState. Each property checks the outer link before touching the inner one, so none of
 * them dereferences a missing object.
 */
using MonoPoker.Global;

namespace MonoPoker.Utilities
{
    public class Connection
    {
        private readonly static Connection connectionState;

        public static Connection ConnectionState
        {
            get { return connectionState; }
        }

        static Connection()
        {
            connectionState = new Connection();
        }
        /// <summary>
        /// True only when sfsclient and smartfox both exist and smartfox reports IsConnected; if
        /// either object is missing the answer is false, not an exception.
        /// </summary>
        public bool IsSmartFoxConnected
        {
            get
            {
                if (!IsSmartFoxNull)
                {
                    if (GlobalApp.Current.sfsclient.smartfox.IsConnected == true)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// This checks MySelf whenever smartfox exists, connected or not (a lost connection clears
        /// MySelf); only when smartfox is missing it returns false.
        /// </summary>
        public bool IsMySelfNull
        {
            get
            {
                if (!IsSmartFoxNull)
                {
                    if (GlobalApp.Current.sfsclient.smartfox.MySelf == null)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// A missing sfsclient counts as a missing smartfox, so callers get true here without
        /// needing to check IsSfsCommNull first.
        /// </summary>
        public bool IsSmartFoxNull
        {
            get
            {
                if (!IsSfsCommNull)
                {
                    if (GlobalApp.Current.sfsclient.smartfox == null)
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
        }

        public bool IsSfsCommNull
        {
            get
            {
                if (GlobalApp.Current.sfsclient == null)
                    return true;
                else
                    return false;
            }
        }
    }
}
