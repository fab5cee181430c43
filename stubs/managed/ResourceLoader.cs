// Stands in for the hidden-resource loader ldr.br that the obfuscated build calls at the end of InitializeComponent: loads nothing.
namespace ldr
{
    public static class br
    {
        public static void load_resources(object Target)
        {
        }
    }
}
