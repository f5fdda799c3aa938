using Editors;
using Kernel.Tag;
using ZentaDex.Libs;
using System;
using System.Linq;
using System.Reflection;


namespace ZentaDex
{
    /// <summary>
    /// Fábrica para crear librerias de funciones funciones
    /// </summary>
    public class ZentaDexDocumentFactory : IDocumentFactory
    {
        /// <summary>
        /// Crear el documento
        /// </summary>
        /// <returns></returns>
        IDocument IDocumentFactory.Create()
        {
            return new ZentaDexDocument();
        }


        /// <summary>
        /// Existe un tipo en documento
        /// </summary>
        public Type DocumentType
        {
            get { return typeof(ZentaDexDocument); }
        }

        /// <summary>
        /// Crear un documento a partir de tipo
        /// </summary>
        /// <param name="tClass"></param>
        /// <returns></returns>
        public ZentaDexDocument CreateDocFromClass(Type tClass)
        {
            // Comprobar que el tipo se corresponde con libreria de funciones
            MethodInfo[] t1 = tClass.GetMethods();
            // Without binding flags GetMethods returns public instance and static methods,
            // including instance ones inherited from object; the loop below filters them.
            if (t1 == null)
                return null;
            // A type with no public methods yields null instead of an empty document, and callers
            // then use that null.
            if (t1.Length <= 0)
                return null;
            // Crear el documento
            ZentaDexDocument document = new ZentaDexDocument();
            // Bucle para obtener las funciones
            foreach (MethodInfo method in t1)
            {
                // Only public static methods become elements.
                if (!method.IsStatic) 
					continue;
                if (!method.IsPublic) 
					continue;
                ZentaDexElement element = new ZentaDexElement();
                // Methods without the comments attribute are skipped. Only the first attribute is
                // read, and inherited ones are ignored.
                object[] attributes = method.GetCustomAttributes(typeof(DrasaLin), false);
                if ((attributes == null) || (attributes.Length == 0))
                    continue;
                element.Signature = ((DrasaLin)attributes[0]).MethodName;
                // Example: Comments "x = 1" gives Code "#region\nx = 1\n#endregion\n".
                element.Code = "#region\n";
                element.Code += ((DrasaLin)attributes[0]).Comments;
                element.Code += "\n#endregion\n";
                // A numeric-library function is dropped while the project setting is off, even
                // though its element was already built.
                if (((DrasaLin)attributes[0]).IsDotNumerics)
                {
                    //Se anade solo si esta habilitado
                    if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.UseNumericDll)
                        continue;
                }
                document.FunctionLibraryElements.Add(element);
            }
            // The document can hold no elements when no method qualified.
            return document;

        }

        /// <summary>
        /// Retornar la sentencia a partir de la función
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        private string GetStatementFromMethodInfo(MethodInfo method)
        {
            string[] parameters = method.GetParameters().Select(p => string.Format("{0} {1}", p.ParameterType.Name, p.Name)).ToArray();
            return string.Format("{0} {1}({2})", method.ReturnType.Name, method.Name, string.Join(",", parameters));
        }
    }
}
