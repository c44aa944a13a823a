// Stand-in for WPF's PresentationFramework under Mono, used by the tests only: Mono has no WPF,
// and a method that names System.Windows.MessageBox (ReportPDF, Xml_DataBase) cannot even be
// compiled by its JIT without it. The tests hand this assembly to the runtime when it asks for
// PresentationFramework (the test build copies it beside the tests; it carries the public key
// of the assembly it replaces, which Mono does not verify); MessageBox.Show writes the message to the error output and answers OK.
using System;

namespace System.Windows
{
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxImage { None = 0, Hand = 16, Stop = 16, Error = 16, Question = 32, Exclamation = 48, Warning = 48, Asterisk = 64, Information = 64 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Console.Error.WriteLine(caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
