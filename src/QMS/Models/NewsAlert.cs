/*
 * Holds one news item in the NewsAlerts set: a headline, a link, a status and detail text. Each
 * value is kept in a private backing field behind a plain property.
 */
namespace QMS.Models
{
    public class NewsAlert
    {
        /// <summary>
        /// These backing fields are read and written only through the matching properties, with no
        /// checks or conversion.
        /// </summary>
        private int Id_Value;
        private string News_Value;
        private string Link_Value;
        private string Status_Value;
        private string detail_Value;

        public int Id {
            get
            {
                return Id_Value;
            }
            set
            {
                Id_Value = value;
            }
        }
        public string News {
            get
            {
                return News_Value;
            }
            set
            {
                News_Value = value;
            }
        }
        public string Link {
            get
            {
                return Link_Value;
            }
            set
            {
                Link_Value = value;
            }
        }
        /// <summary>
        /// Status is free text, and nothing here limits its values.
        /// </summary>
        public string Status {
            get
            {
                return Status_Value;
            }
            set
            {
                Status_Value = value;
            }
        }

        public string detail {
            get
            {
                return detail_Value;
            }
            set
            {
                detail_Value = value;
            }
        }
    }
}
