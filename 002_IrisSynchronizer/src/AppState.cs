/*
 * Lifecycle of a sync run; Ok and Cancel check for Running before closing.
 */
namespace Iris.Synchronizer {
	public enum AppState {
		Ready = 0,
		Running = 1,
		Finished = 2
	}
}
