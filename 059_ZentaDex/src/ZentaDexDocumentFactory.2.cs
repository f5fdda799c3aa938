/*
 * Builds a library document by reflecting over a class: each public static method carrying
 * DrasaLin becomes an element whose signature comes from the attribute and whose code is a region
 * block wrapping the attribute's comments. Methods flagged IsDotNumerics are dropped while
 * UseNumericDll is off. The interface Create returns an empty document, and CreateDocFromClass is
 * the path the editor uses to fill one.
 */
using Editors;
using System;
using System.IO;
using System.Reflection;
using ZentaDex.Libs;

namespace ZentaDex
{
    public class ZentaDexDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new ZentaDexDocument();
        }

        public Type DocumentType
        {
            get
            {
                return (typeof(ZentaDexDocument));
            }
        }


        public ZentaDexDocument CreateDocFromClass(Type tClass)
        {
            MethodInfo[] methodInfos = tClass.GetMethods();
            // Null comes back only when the type has no public methods, inherited ones included; a
            // type whose methods carry no DrasaLin attribute yields an empty document instead.
            if ( methodInfos == null || methodInfos.Length == 0) return null;

            ZentaDexDocument functionLibraryDocument = new ZentaDexDocument();
            MethodInfo[] mInfo = methodInfos;
            
            for (int ii = 0; ii < mInfo.Length; ii++)
            {
                MethodInfo method = mInfo[ii];
                
                // Only we pick the public and static methods
                if (!method.IsPublic || !method.IsStatic) continue;

                ZentaDexElement funcLibraryElement = new ZentaDexElement();

                object[] att;
                // Public static methods without the DrasaLin attribute are skipped, so
                // helpers can stay public without being listed.
                att = method.GetCustomAttributes(typeof(ZentaDex.Libs.DrasaLin), false);
                if (att.Length == 0) continue;

                funcLibraryElement.Signature = ((DrasaLin)att[0]).MethodName;
                
                // With comments "Adds two numbers" the code becomes "#region\nAdds two
                // numbers\n#endregion\n"; null comments concatenate as nothing.
                funcLibraryElement.Code = "#region\n";
                funcLibraryElement.Code += ((DrasaLin)att[0]).Comments;
               
                funcLibraryElement.Code += "\n#endregion\n";
               
                // The element is already built when this check runs, so a skipped element is
                // simply discarded and never added.
                if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.UseNumericDll)
                {

                    if (((DrasaLin)att[0]).IsDotNumerics)
                        continue;

                }

                functionLibraryDocument.FunctionLibraryElements.Add(funcLibraryElement);
            }


                   return functionLibraryDocument;
        }

        public ZentaDexDocumentFactory()
        {

        }
    }



}
