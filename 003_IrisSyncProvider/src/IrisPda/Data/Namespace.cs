// 007's Pellavo/Data/Rules/Global.cs, compiled into this assembly with IpdConstants.cs, names this
// namespace in a using directive only.
namespace IrisPda.Data { }
