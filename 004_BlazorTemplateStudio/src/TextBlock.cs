/*
 * Plain data holder pairing a Name string with a settable IsEnable flag.
 */
namespace BlazorTemplateStudio
{
    public class TextBlock
    {
     
        public string Name { get; set; }

        public bool IsEnable { get; set; }
       
    }
}
