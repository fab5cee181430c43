/*
 * Appends diagnostic entries to the log file at ErrorLogFullPath in UTF-16, creating
 * ErrorLogFolder first when it is missing. Write appends one message, optionally prefixed with the
 * tick count. WriteError builds a framed block with a header, system details, the executable's
 * last write time, the messages, the exception and inner exception texts and their stack traces,
 * and a footer. When bzp returns true, WriteError also echoes that block line by line to Trace.
 * Failures are caught in both methods so logging cannot interrupt the caller.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.IO;
using System.Text;

public static partial class Logger
{
    /// <summary>
    /// Appends one message to the log file ErrorLogFullPath in UTF-16. Failures are traced and never thrown, and
    /// the Tracing.bvr/bvl pair is always run.
    /// </summary>
    public static void Write(string message, bool prependTickCount)
    {
        Tracing.bvr();

        try
        {
            if (prependTickCount)
            {
                // The tick count is the milliseconds since system start from
                // Environment.TickCount. It is formatted with a string-table pattern and joined to
                // the message with a fixed separator.
                message = string.Format(StringTable.ahq(-389487968), Environment.TickCount) + StringTable.ahq(-389487949) + message;
            }

            if (!Directory.Exists(ErrorLogFolder))
            {
                Directory.CreateDirectory(ErrorLogFolder);
            }

            // The message is given a trailing terminator only when it lacks one, so consecutive
            // entries never run together and a message that already ends with it does not get a
            // second one.
            if (!message.EndsWith(StringTable.ahq(-389499237)))
            {
                message += StringTable.ahq(-389499237);
            }

            bzp();

            File.AppendAllText(ErrorLogFullPath, message, Encoding.Unicode);
        }
        catch (Exception exception)
        {
            Trace.WriteLine(StringTable.ahq(-389487992) + exception.Message + StringTable.ahq(-389487261) + message);
        }

        Tracing.bvl();
    }

    /// <summary>
    /// A null message or extendedMessage is treated as empty. The line for each message, and the
    /// exception lines and stack traces, are written only when that part is present or non-empty.
    /// </summary>
    public static void WriteError(string message, string extendedMessage, Exception ex)
    {
        if (message == null)
        {
            message = string.Empty;
        }

        if (extendedMessage == null)
        {
            extendedMessage = string.Empty;
        }

        StringBuilder sb = new StringBuilder();

        try
        {
            if (!Directory.Exists(ErrorLogFolder))
            {
                Directory.CreateDirectory(ErrorLogFolder);
            }

            // The blank separator line is added only when the file already exists, so a newly
            // created log does not start with an empty line.
            if (File.Exists(ErrorLogFullPath))
            {
                sb.Append(Environment.NewLine);
            }

            string header = StringTable.ahq(-389487329);

            sb.AppendLine(header);
            sb.AppendLine(StringTable.ahq(-389487132) + SystemInfo.amr() + SystemInfo.bzq());

            // The stamp is the last write time, in UTC, of the running process's main module file,
            // split into a short date and a long time.
            sb.AppendLine(StringTable.ahq(-389488004) + new FileInfo(Process.GetCurrentProcess().MainModule.FileName).LastWriteTimeUtc.ToShortDateString() + StringTable.ahq(-389497019) + new FileInfo(Process.GetCurrentProcess().MainModule.FileName).LastWriteTimeUtc.ToLongTimeString());

            if (message.Length > 0)
            {
                // The two Replace calls together turn every occurrence of the second string into
                // the first, whether it was already present or was produced by the first call.
                // Each logged fragment therefore ends up with one uniform form.
                sb.AppendLine(StringTable.ahq(-389487116) + message.Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389513133), StringTable.ahq(-389499237)));
            }

            if (extendedMessage.Length > 0)
            {
                sb.AppendLine(StringTable.ahq(-389487164) + extendedMessage.Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389513133), StringTable.ahq(-389499237)));
            }

            if (ex != null)
            {
                sb.AppendLine(StringTable.ahq(-389487148) + ex.Message.Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389513133), StringTable.ahq(-389499237)));
            }

            if (ex != null && ex.InnerException != null)
            {
                sb.AppendLine(StringTable.ahq(-389487174) + ex.InnerException.Message.Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389513133), StringTable.ahq(-389499237)));
            }

            if (ex != null)
            {
                sb.AppendLine(StringTable.ahq(-389487230));
                // StackTrace is null for an exception that was never thrown, so it falls back to
                // an empty line instead of throwing here.
                sb.AppendLine((ex.StackTrace ?? string.Empty).Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389513133), StringTable.ahq(-389499237)));

                if (ex.InnerException != null)
                {
                    sb.AppendLine(StringTable.ahq(-389487209));
                    sb.AppendLine((ex.InnerException.StackTrace ?? string.Empty).Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389513133), StringTable.ahq(-389499237)));
                }
            }

            string bottomLine = StringTable.ahq(-389487492);
            // The footer is right-padded with dashes to the header's length so the two frame lines
            // match. For example, a 10-character footer under a 40-character header gains 30
            // dashes, and a footer longer than the header is left unchanged.
            bottomLine = bottomLine.PadRight(header.Length, '-');

            sb.AppendLine(bottomLine);
            sb.Append(Environment.NewLine);

            if (bzp())
            {
                // For tracing, the block is normalized, split on every character of the separator
                // string, trimmed, and stripped of empty pieces. Each remaining line goes out as
                // one Trace.Write.
                foreach (string line in sb.ToString().Replace(StringTable.ahq(-389499237), StringTable.ahq(-389513133)).Replace(StringTable.ahq(-389487553), StringTable.ahq(-389513133)).Split(StringTable.ahq(-389513133).ToCharArray()))
                {
                    string lineTrimmed = line.Trim();

                    if (lineTrimmed == string.Empty)
                    {
                        continue;
                    }

                    Trace.Write(lineTrimmed);
                }

                Trace.Write(StringTable.ahq(-389513133));
            }

            Tracing.bvr();

            File.AppendAllText(ErrorLogFullPath, sb.ToString(), Encoding.Unicode);
        }
        catch (IOException)
        {
            // When there is a log file error, you really don't want the error to compound! Allow the program flow
            // to continue...
        }
        catch (Exception)
        {
        }

        Tracing.bvl();
    }
}
