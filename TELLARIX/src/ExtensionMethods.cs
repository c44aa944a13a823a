using System;
using System.Windows;
using System.Windows.Threading;

namespace TELLARIX
{
    // Classe para implementar o método Refresh que obriga uma atualização imediata do UI
    public static class ExtensionMethods
    {
        /// <summary>
        /// Kept as one static delegate so each Refresh call does not allocate a new one.
        /// </summary>
        private static Action EmptyDelegate = delegate() { };

        public static void Refresh(this UIElement uiElement)
        {
            // A synchronous Invoke at Send priority only returns once the dispatcher has run the
            // empty delegate. This gives pending UI updates a chance to be processed first.
            uiElement.Dispatcher.Invoke(DispatcherPriority.Send, EmptyDelegate);
        }
    }
}
