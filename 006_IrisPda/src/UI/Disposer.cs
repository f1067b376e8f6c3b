/*
 * Component that runs a supplied callback when it is disposed, passing on the disposing flag.
 */
using System.ComponentModel;

namespace IrisPda.UI
{
  /// <summary>
  /// Provede akci pri zniceni objektu.
  /// </summary>
  public class Disposer : System.ComponentModel.Component
  {
    private System.Action<bool> dispose_;

    /// <summary>
    /// Inicializace
    /// </summary>
    /// <param name="disposeCallback">delegat pro rizeni akce</param>
    internal Disposer(System.Action<bool> disposeCallback)
    {
      dispose_ = disposeCallback;
    }

    /// <summary>
    /// Provede dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      // Runs after the base cleanup, and again on every Dispose call.
      dispose_ (disposing);
    }
  }
}
