/*
 * A plain holder of seven settable string properties, with no logic or validation of its own.
 */
using System.Windows.Forms;

namespace DictNS
{
    public class Word
    {
        public string Mp3Url { get; set; }
        public string PartOfSpeech { get; set; }
        public string Wrror { get; set; }
        public string NewUrl { get; set; }
        public string Error { get; set; }
        public string SoughtWord { get; set; }
        public string SoughtUrl { get; set; }
    }
}
