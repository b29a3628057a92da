/*
 * Turns raw scanned QR text into a QrDecodeResult. The three early rejections return Command ERROR
 * with Parameters left null, so callers should check Command before reading Parameters.
 */
using System;
using System.Linq;

namespace Common
{
    /// <summary>
    /// Parses game QR text of the form "BRAMERO/&lt;command&gt;/&lt;args...&gt;".
    /// </summary>
    public class QrCodeUtility
    {
        public static QrDecodeResult DecodeQr(string qrCodeAsString)
        {
            if (string.IsNullOrEmpty(qrCodeAsString))
            {
                return new QrDecodeResult() { Command = QrCommands.ERROR };
            }

            // Needs at least the prefix, a command and one argument, so "BRAMERO/X" is rejected.
            var receivedCodes = qrCodeAsString.Split('/');

            if (receivedCodes.Length < 3)
            {
                return new QrDecodeResult() { Command = QrCommands.ERROR };
            }

            // Exact, case-sensitive match, so a lowercase prefix is rejected.
            if (receivedCodes[0] != "BRAMERO")
            {
                return new QrDecodeResult() { Command = QrCommands.ERROR };
            }

            QrCommands qrCommand = QrCommands.ERROR;

            // Enum.Parse is case-sensitive here and also accepts a numeric string; any failure is
            // swallowed and leaves ERROR, while Parameters are still filled below.
            try
            {
                qrCommand = (QrCommands)Enum.Parse(typeof(QrCommands), receivedCodes[1]);
            }
            catch (Exception)
            {
            }

            // Skip(1) keeps the command text at index 0, so "BRAMERO/A/B" gives Parameters
            // ["A","B"]; a trailing slash adds an empty last element.
            return new QrDecodeResult()
            {
                Command = qrCommand,
                Parameters = receivedCodes.Skip(1).ToList()
            };
        }
    }
}
