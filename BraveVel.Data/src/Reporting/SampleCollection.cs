/*
 * Groups sample items under a date label. The constructor starts with an empty collection rather
 * than null.
 */
using System.Collections.ObjectModel;

namespace BraveVel.Data.Reporting
{
    public class SampleCollection
    {
        public string Date { get; set; }
        public ObservableCollection<SampleItemModel> Samples { get; set; }

        public SampleCollection()
        {
            Samples = new ObservableCollection<SampleItemModel>();
        }
    }
}
