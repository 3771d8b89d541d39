/*
 * Static helpers turn raw values into display text: byte counts and rates into B, KB, MB or GB
 * with two decimals, VPNStatus values into localized messages, and a profile kind into an image
 * name. All but ConvertFailedStatus accept null without throwing, but a non-null value of the
 * wrong boxed type throws at its cast. Unit thresholds are strict, so exactly 1024 stays in the
 * smaller unit.
 */
using System;
using CoreFoundation;
using Foundation;
using AppKit;


namespace VPNClientForm
{
    public class Converters
    {
        public Converters()
        {
        }

        /// <summary>
        /// Unboxes a bool, with null read as false; a boxed non-bool throws InvalidCastException.
        /// </summary>
        public static bool ConvertResultLabelHidden(object value)
        {
            if (null == value)
            {
                return false;
            }
            bool ok = (bool)value;
            if (!ok)
            {
                return false;
            }
            return true;
        }
        public static string ConvertBytes(object value)
        {
            if (null == value)
            {
                return "-";
            }

            // The cast unboxes, so value must be a boxed double; a boxed int or long throws.
            // Example: 1536.0 is over 1024 but not over 1048576, giving 1536 / 1024 = 1.5 and
            // "1.5KB"; 1024.0 gives "1024B".
            double dByte = (double)value;
            if (dByte > 1024 * 1024 * 1024)
            {
                return (Math.Round(dByte / 1024.0 / 1024.0 / 1024.0, 2)).ToString() + "GB";
            }
            else if (dByte > 1024 * 1024)
            {
                return (Math.Round(dByte / 1024.0 / 1024.0, 2)).ToString() + "MB";
            }
            else if (dByte > 1024)
            {
                return (Math.Round(dByte / 1024.0, 2)).ToString() + "KB";
            }

            return dByte.ToString() + "B";
        }

        /// <summary>
        /// Expects at least two boxed doubles (up, down). Their sum is shown per second, so the
        /// inputs must already be per-second rates. For example, 1000 + 1048 = 2048 gives "2KB/s".
        /// </summary>
        public static string ConvertThroughput(object[] value)
        {
            if (null == value)
            {
                return "-";
            }

            // Fewer than two elements throws IndexOutOfRangeException; both elements must be boxed
            // doubles.
            double dUp = (double)value[0];
            double dDown = (double)value[1];
            double dTotal = dUp + dDown;
            if (dTotal > 1024 * 1024 * 1024)
            {
                return (Math.Round(dTotal / 1024.0 / 1024.0 / 1024.0, 2)).ToString() + "GB/s";
            }
            else if (dTotal > 1024 * 1024)
            {
                return (Math.Round(dTotal / 1024.0 / 1024.0, 2)).ToString() + "MB/s";
            }
            else if (dTotal > 1024)
            {
                return (Math.Round(dTotal / 1024.0, 2)).ToString() + "KB/s";
            }

            return dTotal.ToString() + "B/s";
        }

        public static string ConvertVPNStatus(object value)
        {
            if (null == value)
            {
                return "";
            }

            string displayText = "";
            // AquiredIP shows the acquiring message; TimeOut, TUNError and Other share the
            // AttemptFailed text, while Pending and unlisted values leave the text empty.
            switch ((VPNStatus)value)
            {
                case VPNStatus.Connecting:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_co_server");
                    break;
                case VPNStatus.AquiredIP:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_acquiring");
                    break;
                case VPNStatus.AttemptFailed:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_connect_failed");
                    break;
                case VPNStatus.Connected:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_connect_ok");
                    break;
                case VPNStatus.TimeOut:
                case VPNStatus.TUNError:
                case VPNStatus.Other:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_connect_failed");
                    break;
                case VPNStatus.Pending:

                    break;
                default:
                    break;
            }

            // Keeps the result non-null whatever the localized lookup returns.
            if (null == displayText)
            {
                displayText = "";
            }
            return displayText;
        }

        /// <summary>
        /// The name of the logo image for a kind of profile.
        /// </summary>
        public static string ConvertLogoImage(string value)
        {
            // Example: "Custom" gives "CustomLogo"; null gives "Logo", as concatenation treats
            // null as empty.
            return value + "Logo";
        }

        /// <summary>
        /// Picks the failure text for a status: a fixed localized message for AttemptFailed and
        /// TimeOut, the caller's message for TUNError and Other, and "" otherwise. Unlike
        /// ConvertVPNStatus it does not check for null, so a null value throws at the cast.
        /// </summary>
        public static string ConvertFailedStatus(object value, string message)
        {
            string displayText = "";

            switch ((VPNStatus)value)
            {
                case VPNStatus.AttemptFailed:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_invalidpass");
                    break;
                case VPNStatus.TUNError:
                case VPNStatus.Other:
                    displayText = message;
                    break;
                case VPNStatus.TimeOut:
                    displayText = NSBundle.MainBundle.GetLocalizedString("msg_timeout");
                    break;
                default:
                    break;
            }

            if (null == displayText)
            {
                displayText = "";
            }

            return displayText;
        }
    }
}
