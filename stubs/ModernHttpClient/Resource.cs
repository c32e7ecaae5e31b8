// Stand-in for ModernHttpClient: only the resource id that the app's Resource.Designer.cs assigns; no code uses the library.
namespace ModernHttpClient
{
    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}
