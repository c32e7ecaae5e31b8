/*
 * Pairs a JsModule with a JavaScript function name. FromData is the only way to build one, and
 * JsBridgeFormatter reads ModuleName and MethodName to fill the quoted slots of the call text.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.JsBridge
{
    public class JsModuleMethod
    {
        private readonly string javascriptMethod;
        private readonly JsModule module;

        private JsModuleMethod(JsModule module, string javascriptMethod)
        {
            this.module = module;
            this.javascriptMethod = javascriptMethod;
        }

        public string MethodName
        {
            get
            {
                return javascriptMethod;
            }
        }

        public string ModuleName
        {
            get
            {
                // A null module passed to FromData is not caught at construction. It surfaces here
                // as a NullReferenceException.
                return module.ToString();
            }
        }
        
        public static JsModuleMethod FromData(JsModule module, string javascriptMethod)
        {
            return new JsModuleMethod(module, javascriptMethod);
        }
    }
}
