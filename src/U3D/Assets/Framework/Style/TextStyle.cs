/*
 * Declares an internal text style type with no fields and an empty constructor.
 */
namespace U3D.Assets.Framework.Style {
    internal class TextStyle {
        public TextStyle() {

        }
    }
}
