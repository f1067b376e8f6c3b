/*
 * Wraps an input language's name, which is fixed at construction.
 */
namespace IrisPda.Data {
    public class InputLanguage {
        private string _Name;
        public string Name {get {return _Name;}}

        public InputLanguage(string _name) {
            _Name = _name;
        }

    }
}
