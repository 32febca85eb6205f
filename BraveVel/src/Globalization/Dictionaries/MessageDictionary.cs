using System.Collections.Generic;
using System.Linq;

namespace BraveVel.Globalization.Dictionaries
{
    /// <summary>
    /// Message Dictionary Access holder
    /// </summary>
    public static class MessageDictionary
    {
        #region Public...

        /// <summary>
        /// Accesses the message dictionary entries
        /// </summary>
        public static Dictionary<int, string> Messages { get { return _Messages; } }

        /// <summary>
        /// Provides a formatted message based on the passed key
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <returns>Formatted message as a string</returns>
        public static string GetMessage(int key)
        {
            // Formatting a lone argument with "{0}" returns the stored text unchanged, so brace
            // placeholders in the message are left as they are.
            return string.Format("{0}", Messages[key]);
        }

        /// <summary>
        /// Creates a formatted message based on the message bound to the provided key and 
        /// the provided parameters
        /// <br/>
        /// Example:  Message bound to key "1" is "Hello {0} from {1}{2}!", calling this method "GetMessageWithProvidedParameters(1, "World", "Springfield ", "Lab")"<br/>
        /// would result in a new message of "Hello World from Springfield Lab!"
        /// </summary>
        /// <param name="key">Key used to access the dictionary entry</param>
        /// <param name="args">Array of parameters to bind into the message format</param>
        /// <returns>Formatted message as string</returns>
        public static string GetMessageWithProvidedParameters(int key, params object[] args)
        {
            // An explicit null array is rejected. Calling with no arguments passes an empty array,
            // which is allowed for messages that have no placeholders.
            if (args == null)
            {
                return "Message Error: No parameters provided";
            }

            // Format message if the remaining checks succeed
            string message = GetMessage(key);

            // These are raw character counts. Escaped braces ("{{") and repeated placeholders such
            // as "{0} {0}" are each counted separately, so such messages fail the count check
            // below.
            int messageLeftParameterBrackets = message.Count((c) => c.Equals('{'));
            int messageRightParameterBrackets = message.Count((c) => c.Equals('}'));

            // Make sure message bindings are setup properly
            if (!(messageLeftParameterBrackets == messageRightParameterBrackets))
            {
                // These errors are returned as text and nothing is thrown, so a mismatch shows up
                // in the UI instead of as an exception.
                return "Message Error: parameter brackets within message do not match";
            }

            // Compare provided parameters against brackets
            if (args.Count() != (messageLeftParameterBrackets))
            {
                // For example, message 311 has three placeholders, so it needs exactly three
                // arguments.
                return "Message Error: provided number of parameters does not match the expected parameters within message";
            }

            try
            {
                // The format uses the current culture, so numeric arguments follow local decimal
                // separators.
                return string.Format(message, args);
            }
            catch
            {
                // If formatting fails (for example "{1}" with only one argument), the raw template
                // is returned with its placeholders still in it.
                return message;
            }
        }

        #endregion

        #region Private...

        /// <summary>
        /// Creates a dictionary of message entries
        /// </summary>
        /// <returns>Dictionary keyed by ints with string messages for entries.</returns>
        private static Dictionary<int, string> GetMessageDictionary()
        {
            // An unknown key in GetMessage throws KeyNotFoundException, so callers must use keys
            // defined here.
            return new Dictionary<int, string>()
            {            
                // Startup Messages
                {1, "Starting..."},
                {2, "Homing the 7650."},
                {3, "Starting Sequence."},
                {4, "Caching Data."},
                {5, "Saving Data."},
                {6, "Processing."},
                {7, "Finished."},
                {8, "Aborted."},
                {9, "Homing the 7410."},

                // 7200 Messages
                { 301, "High Vac Pump Not Ready - Wait for Ready status then try again" },
                { 302, "High Vac Not Started During Boot-up\rInstrument is a 3100A" },
                { 303, "High Vac Not Started During Boot-up\rThe start during boot-up option is currently disabled" },
                { 304, "High Vac Not Started During Boot-up\rHigh Vac Pump was not running at time of boot-up" },
                { 305, "High Vac Not Started During Boot-up\rManifold psia is above minimum threshold of {0}" },
                { 310, "Leak check PASSED - {0} mtorr reached" },
                { 311, "Leak Check FAILED - Vacuum pressure did not reach {0} mtorr\rWhile maintaining a pressure drop of at least {1} mtorr/minute or {2} psia/minute" },
                { 312, "Leak Check FAILED - Canister Port Open\rCap Off All Positions and Repeat Leakcheck" },
            };
        }

        /// <summary>
        /// This is built once in the type initializer and shared by every caller through Messages.
        /// </summary>
        private static Dictionary<int, string> _Messages = GetMessageDictionary();

        #endregion
    }
}
