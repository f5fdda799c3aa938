/*
 * The first three mouse-up handlers call SVRecipe.Load with "BreadBagRecipe" and the names
 * "French", "Raisin" and "Cranberry", and the fourth calls SVRecipe.Save with "BreadBagRecipe" and
 * "French". Startup passes "Startup" to the service client helper.
 */
using System;
using System.Web;
using System.Windows.Forms;
using ZentaDex;
using ZentaDex.Libs;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Graphics.Logic;
using Graphics.Logic.GraphicObjects;
using Graphics.Script;
using Graphics.Tag;
using Graphics.Collections;
using Graphics.Operations;


namespace SmartView.CustomLogic
{
    public partial class ScrRecipe : IDocumentLogic, IDisposable
    {
        #region User Methods

        public void Button1_MouseUp(Kernel.Logic.ILogicalUnit sender)
        {
            SVRecipe.Load("BreadBagRecipe", "French");
        }

        public void Button2_MouseUp(Kernel.Logic.ILogicalUnit sender)
        {
            SVRecipe.Load("BreadBagRecipe", "Raisin");
        }

        public void Button3_MouseUp(Kernel.Logic.ILogicalUnit sender)
        {
            SVRecipe.Load("BreadBagRecipe", "Cranberry");
        }

        public void Button4_MouseUp(Kernel.Logic.ILogicalUnit sender)
        {
            // Save is given "French", the same second argument that the first button's Load uses.
            SVRecipe.Save("BreadBagRecipe", "French");
        }

        public void Startup(Kernel.Logic.ILogicalUnit sender)
        {
            Kernel.AppClient.RunServiceClientHelper.RunServiceClient("Startup");
        }
        #endregion
    }
}
