/*
 * Pairs a string ID with a numeric Part value, both settable after construction.
 */
namespace SelmeRia
{
    class RezFileComponent
    {
        public string ID { get; set; }
        public double Part { get; set; }
        public RezFileComponent(string id, double part)
        {
            ID = id;
            Part = part;
        }
    }
}
