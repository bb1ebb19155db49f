/*
 * Sends leveled log messages to the Unity console. Debug, Info and Warn drop a message when
 * LogLevel is above their level, while Error has no check. Each message that passes goes through
 * __UnityLogMessage, which formats it with SafeFormat and, in the macOS or Windows editor, first
 * prepends a timestamp, a frame number and optionally the calling type and method. MainThread has
 * to be assigned by the caller before frame numbers can appear.
 */
using System;
using System.Text;
using System.Threading;

namespace Alsanor.Logging {
    public static class Log {
        /// <summary>
        /// DEBUG starts at 1, so the order is DEBUG &lt; INFO &lt; WARN &lt; ERROR, and the checks
        /// rely on it: with LogLevel = WARN, Info tests WARN &gt; INFO, which is true, so it
        /// returns.
        /// </summary>
        public enum Level {
            DEBUG = 1,
            INFO,
            WARN,
            ERROR
        }

        public const Level DEBUG = Level.DEBUG;
        public const Level INFO = Level.INFO;
        public const Level ERROR = Level.ERROR;

        /// <summary>
        /// With the ERROR default, only Error and Exception calls reach the console until this is
        /// lowered.
        /// </summary>
        public static Level LogLevel = Level.ERROR;

        public static bool UseLocationInfo = false;

        public static bool UseEditorColorCoding = false;

        /// <summary>
        /// Compared by reference with Thread.CurrentThread, so while it is null no frame number is
        /// ever appended.
        /// </summary>
        public static System.Threading.Thread MainThread {
            get;
            set;
        }

        public static void Debug(string message, params object[] objects) {
            if (LogLevel > Level.DEBUG) {
                return;
            }

            __UnityLogMessage(Level.DEBUG, message, objects);
        }

        public static void Warn(string message, params object[] objects) {
            if (LogLevel > Level.WARN) {
                return;
            }
            __UnityLogMessage(Level.WARN, message, objects);
        }

        public static void Info(string message, params object[] objects) {
            if (LogLevel > Level.INFO) {
                return;
            }
            __UnityLogMessage(Level.INFO, message, objects);
        }

        public static void Error(string message, params object[] objects) {
            __UnityLogMessage(Level.ERROR, message, objects);
        }

        /// <summary>
        /// Goes straight to Unity, skipping both the LogLevel filter and the context prefix.
        /// </summary>
        public static void Exception(Exception exception) {
            UnityEngine.Debug.LogException(exception);
        }

        private static void __UnityLogMessage(Level level, string message,
            params object[] objects) {

            var messageBuilder = new StringBuilder();
            // Context is added only on the two desktop editor platforms, so player builds get just
            // the formatted text.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor ||
                UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor) {
                AddContextInfo(messageBuilder);
            }
            messageBuilder.Append(SafeFormat(message, objects));

            switch (level) {
                case Level.DEBUG:
                    UnityEngine.Debug.Log(messageBuilder.ToString());
                    break;
                case Level.INFO:
                    UnityEngine.Debug.LogWarning(messageBuilder.ToString());
                    break;
                case Level.WARN:
                    UnityEngine.Debug.LogWarning(messageBuilder.ToString());
                    break;
                case Level.ERROR:
                    UnityEngine.Debug.LogError(messageBuilder.ToString());
                    break;
                default:
                    break;
            }
        }

        private static void AddContextInfo(StringBuilder builder) {
            if (UseEditorColorCoding) {
                builder.Append("<color=orange>[");
                builder.Append(DateTime.Now.ToString("hh:mm:ss.fff"));
                // The frame number is read and appended only when logging from MainThread.
                if (System.Threading.Thread.CurrentThread == MainThread) {
                    builder.Append("-");
                    builder.Append(UnityEngine.Time.frameCount);
                }
                builder.Append("]</color> ");

                if (UseLocationInfo) {
                    builder.Append("<color=white>");
                    builder.Append(GetLocationInfo());
                    builder.Append(" </color>");
                }
            } else {
                var locationInfo = GetLocationInfo();

                // The "hh" pattern is a 12-hour clock with no AM/PM marker, so 14:05 prints as
                // 02:05.
                builder.Append(DateTime.Now.ToString("hh:mm:ss.fff"));
                if (System.Threading.Thread.CurrentThread == MainThread) {
                    builder.Append("-");
                    builder.Append(UnityEngine.Time.frameCount);
                }

                if (UseLocationInfo) {
                    builder.Append(locationInfo);
                }
            }
        }

        private static string GetLocationInfo() {
            var st = new System.Diagnostics.StackTrace(true);

            // Log.(Debug|Info|Warn|Error) -> __UnityLogMessage -> GetLocationInfo

            // Log.Debug -> __UnityLogMessage
            // Log.Info -> __UnityLogMessage
            // Log.Warn -> __UnityLogMessage
            // Log.Error -> __UnityLogMessage

            string locationInfo = null;
            // Frame 0 is GetLocationInfo and frame 1 is AddContextInfo. The loop looks for the
            // frame of __UnityLogMessage; i + 1 is then the public Log method and i + 2 is its
            // caller. The match also needs that frame to have no file name. If nothing matches,
            // the result is null, and appending null to a StringBuilder adds nothing.
            for (var i = 2; i < st.FrameCount; i++) {
                var sf = st.GetFrame(i);
                var fileName = sf.GetFileName();
                if (fileName == null &&
                    sf.GetMethod().Name == "__UnityLogMessage" &&
                    i + 2 < st.FrameCount) {
                    var origin = st.GetFrame(i + 2);
                    locationInfo =
                        origin.GetMethod().DeclaringType.Name + ":" + origin.GetMethod().Name;
                    break;
                }
            }

            return locationInfo;
        }

        /**
         * Format messages so that braces dont break.
         */
        public static string SafeFormat(string message, params object[] args) {
            // A null or empty message yields an empty string whatever the arguments.
            if (string.IsNullOrEmpty(message)) {
                return string.Empty;
            }

            try {
                // Without arguments the text is returned as is, so literal braces survive. A
                // malformed pattern makes string.Format throw, and the catch then returns the raw
                // message.
                return (args != null && args.Length > 0) ? string.Format(message, args) : message;
            } catch {
                return message;
            }
        }
    }
}
