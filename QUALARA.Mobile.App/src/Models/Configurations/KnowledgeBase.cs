/*
 * Enable switch and credentials for the knowledge base service.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class KnowledgeBase
    {
        public bool? EnableService { get; set; }

        public Authentication Authentication { get; set; }
    }
}
