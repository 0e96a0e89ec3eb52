// A group of the support page's FAQ: its question (FAQ) and its answers, read from the embedded faq.json.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Newtonsoft.Json;

namespace MyIxmeRio.Utils
{
    public class FAQGroup : ObservableCollection<string>
    {
        public string FAQ { get; private set; }
        public bool Expanded { get; set; }

        public FAQGroup(string faq, bool expanded = false)
        {
            FAQ = faq;
            Expanded = expanded;
        }

        public static ObservableCollection<FAQGroup> All
        {
            get
            {
                var all = new ObservableCollection<FAQGroup>();
                using (var reader = new StreamReader(typeof(FAQGroup).Assembly.GetManifestResourceStream("MyIxmeRio.faq.json")))
                {
                    foreach (var entry in JsonConvert.DeserializeObject<Dictionary<string, string[]>>(reader.ReadToEnd()))
                    {
                        var group = new FAQGroup(entry.Key);
                        foreach (string answer in entry.Value)
                            group.Add(answer);
                        all.Add(group);
                    }
                }
                return all;
            }
        }
    }
}
