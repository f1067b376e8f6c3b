// The test project compiles 003's Pellavo classes and 007's Pellavo constants from their source folders,
// since those parts are not in the build yet. 007's Global.cs names these namespaces in using directives
// only; they are declared here so that it compiles without the handheld project.
namespace IrisPda.Data { }
namespace System.Data.SqlServerCe { }
