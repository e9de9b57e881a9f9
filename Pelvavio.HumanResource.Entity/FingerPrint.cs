/*
 * Holds one fingerprint template as text, together with its AttPIN, the holder's name, extra data
 * and a CheckStatus flag.
 */
namespace Pelvavio.HumanResource.Entity
{
    /// <summary>
    /// Fingerprint templates, kept per machine.
    /// </summary>
    public class FingerPrint
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int AttPIN { get; set; }
        public string ExtraData { get; set; }
        public bool CheckStatus { get; set; }
        public string FPTemplate { get; set; }
        public string Machine { get; set; }
    }
}
