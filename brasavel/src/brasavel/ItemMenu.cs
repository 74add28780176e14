/*
 * Pairs a name string with a System.Drawing color for one menu item.
 */
using System;

namespace brasavel
{
    public struct ItemMenu
    {
        public String name;
        public System.Drawing.Color  color;
    }
}
