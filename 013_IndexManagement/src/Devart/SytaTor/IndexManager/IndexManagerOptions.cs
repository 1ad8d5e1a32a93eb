/*
 * Persisted settings for index maintenance, registered as the option group
 * "SqlIndexManagerOptions" under the IndexManager feature. Each field states its default twice, in
 * a DefaultValue attribute and in its initializer.
 */
using System.ComponentModel;
using Devart.SytaTor.IndexManager;

using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
namespace Devart.SytaTor.IndexManager
{
	[CategoryInfo("Common", typeof(GlossaryRes), "General", 18)]
    [OptionGroup(Name = "SqlIndexManagerOptions", Feature = "IndexManager")]
    public class IndexManagerOptions : OptionGroup
    {
        [Category("Common"), Persistent, DefaultValue(false)]
        public bool Online;

        /// <summary>
        /// The initializer matches the attribute, so a newly constructed instance, like the one
        /// IndexManagerModel creates, starts with the declared defaults.
        /// </summary>
        [Category("Common"), Persistent, DefaultValue(10)]
        public int ReorganizeThreshold = 10;

        [Category("Common"), Persistent, DefaultValue(30)]
        public int RebuildThreshold = 30;

        [Category("Common"), Persistent, DefaultValue(100L)]
        public long MinimumIndexSize = 100L;

        [Category("Common"), Persistent, DefaultValue(true)]
        public bool SortInTempdb = true;
    }
}
