/*
 * Base for a button entry fixed at construction: a button value of type TButton, its position
 * index and a name.
 */
using System;

namespace BraveVel.Modules.NavBar.Models
{
    public abstract class ButtonMapBase<TButton>
    {
        public ButtonMapBase(TButton button, int index, string name)
        {
            Button = button;
            Index = index;
            Name = name;
        }
        public TButton Button { get; private set; }

        public int Index { get; private set; }

        public string Name { get; private set; }
    }
}
