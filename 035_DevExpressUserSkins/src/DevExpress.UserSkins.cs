/*
 * Holds one class whose property returns a fixed pair of strings.
 */
namespace DevExpress.UserSkins {
    public class DevartSkinBezier {
        public DevartSkinBezier() {
        }
        public string[] SkinInfo1 {
        	// Builds a new array on every read, so edits never persist.
        	get { return new string[] { "My The Bezier", "my the bezier." }; }
        }
    }
}
