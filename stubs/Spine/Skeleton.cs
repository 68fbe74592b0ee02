// Stand-in for the Spine runtime (Spine.Skeleton): records the attachments set on its slots.
using System.Collections.Generic;

namespace Spine
{
    /// <summary>The skeleton: only the attachments set by name are kept.</summary>
    public class Skeleton
    {
        /// <summary>Slot name → attachment name (null: nothing shown).</summary>
        public readonly Dictionary<string, string> attachments = new Dictionary<string, string>();

        public void SetAttachment(string slotName, string attachmentName)
        {
            attachments[slotName] = attachmentName;
        }
    }
}
