using System;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scroller.Tests
{
    /// <summary>
    /// Closes every window a test leaves open, so that no timer of it fires in the next test
    /// </summary>
    public abstract class TickerTest : IDisposable
    {
        public void Dispose()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                Application.OpenForms[i].Dispose();
        }
    }
}
