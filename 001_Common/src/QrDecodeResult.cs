/*
 * Holds a decoded QR command and its text parts as public fields.
 */
using System.Collections.Generic;

namespace Common
{
    public class QrDecodeResult
    {
        public QrCommands Command;
        public List<string> Parameters;
    };
}
