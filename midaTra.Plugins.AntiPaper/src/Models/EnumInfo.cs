/*
 * Turns an int-based enum value into an Id and a Name, so Duplex gives 3 and "Duplex".
 */
namespace midaTra.Plugins.AntiPaper.Models
{
    public class EnumInfo
    {
        public EnumInfo(object value)
        {
            this.Id = (int)value;
            this.Name = value.ToString();
        }

        public int Id { get; set; }

        public string Name { get; set; }
    }
}
