/*
 * Bindable report tree entry holding a date, numeric id, name and selection flag, each raising
 * change notification through SetProperty.
 */
using Prism.Mvvm;
using System;

namespace SyreTro.Modules.Reports.Models
{
    public class TreeItem : BindableBase
    {
        private DateTime _Date;
        private int _Id = 0;
        private string _Name;
        private bool _IsSelected = false;

        public DateTime Date
        {
            get
            {
                return _Date;
            }

            set
            {
                SetProperty(ref _Date, value);
            }
        }

        public int Id
        {
            get
            {
                return _Id;
            }

            set { SetProperty(ref _Id, value); }
        }

        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                SetProperty(ref _Name, value);
            }
        }

        public bool IsSelected { get { return _IsSelected; } set { SetProperty(ref _IsSelected, value); } }

        /// <summary>
        /// TreeHeader embeds this text in the property names it raises, so it must stay the plain
        /// id.
        /// </summary>
        public override string ToString()
        {
            return Id.ToString();
        }
    }
}
