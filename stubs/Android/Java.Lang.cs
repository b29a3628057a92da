// Stand-in for Mono.Android's Java.Lang: the base of every Java object the app touches.
namespace Java.Lang
{
    public class Object
    {
        // A Java array of objects, as a web view's file chooser callback receives it.
        public static implicit operator Object(Object[] values) => new Array(values);

        sealed class Array : Object
        {
            readonly Object[] values;

            public Array(Object[] values) => this.values = values;

            public override string ToString() => "[" + string.Join<Object>(", ", values) + "]";
        }
    }

    public class String : Object
    {
    }
}
