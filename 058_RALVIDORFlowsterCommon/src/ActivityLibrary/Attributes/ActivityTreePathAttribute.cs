/*
 * Attribute that carries a tree path string, set once through its constructor.
 */
using System;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Attributes 
{
    public class ActivityTreePathAttribute : Attribute 
    {
        public ActivityTreePathAttribute(string treePath) 
        {
            this.TreePath = treePath;
        }

        public string TreePath {get; set;}
    }
}
