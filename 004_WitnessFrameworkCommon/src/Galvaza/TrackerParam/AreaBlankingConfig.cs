/*
 * Area blanking settings that start active, available and with DefaultBlank true, plus an optional
 * Filename. ToString passes this type to the inherited StringFormatProperties.
 */
namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    public class AreaBlankingConfig : Config
    {
        public AreaBlankingConfig()
        {
            Active = true;
            Available = true;
            DefaultBlank = true;
        }

        public bool Active { get; set; }
        public bool Available { get; set; }

        public bool DefaultBlank { get; set; }

        public string Filename { get; set; }
    
        public override string ToString()
        {
            return StringFormatProperties(typeof(AreaBlankingConfig));
        }
    }
}
