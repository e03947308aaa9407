// Stand-in for the JsonFx library: only the namespace JsonFx.Json, which src/ names in its usings
// and calls nothing of.
namespace JsonFx.Json {
}
