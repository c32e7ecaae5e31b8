/*
 * Closed set of named JavaScript modules. The private constructor means only the static properties
 * below can create instances. Each instance holds the name that JsModuleMethod.ModuleName later
 * reads through ToString.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.JsBridge
{
    public class JsModule
    {
        private string moduleName;

        private JsModule()
        {
        }

        /// <summary>
        /// Each read returns a new instance, so compare modules by their ToString text rather than
        /// by reference.
        /// </summary>
        public static JsModule BookContent
        {
            get
            {
                return new JsModule { moduleName = "bookContent" };
            }
        }

        public static JsModule BookContainer
        {
            get
            {
                return new JsModule { moduleName = "bookContainer" };
            }
        }

        public static JsModule Annotatations
        {
            get
            {
                return new JsModule { moduleName = "annotations" };
            }
        }

        public static JsModule Print
        {
            get
            {
                return new JsModule { moduleName = "print" };
            }
        }

        public override string ToString()
        {
            return moduleName;
        }
    }
}
