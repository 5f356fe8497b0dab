// Stand-in for the Windows Phone 8 platform: the message box, answered by the host or a test instead of a person.
using System;
using System.Collections.Generic;

namespace System.Windows
{
    public enum MessageBoxButton { OKCancel }

    public enum MessageBoxResult { OK, Cancel }

    public static class MessageBox
    {
        /// <summary>The answers that the host or a test gives, in turn, to the boxes that are shown.</summary>
        public static Queue<MessageBoxResult> Answers { get; } = new Queue<MessageBoxResult>();

        /// <summary>Every box shown, as "caption: text".</summary>
        public static List<string> Shown { get; } = new List<string>();

        /// <summary>Writes the box to the console; with no answer given it returns Cancel, as the Back key does.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Shown.Add(caption + ": " + messageBoxText);
            Console.WriteLine(Shown[Shown.Count - 1]);
            return Answers.Count > 0 ? Answers.Dequeue() : MessageBoxResult.Cancel;
        }
    }
}
