// Namespaces the sources import but take nothing from; each holds one placeholder so it exists.
namespace ConnectionUtility { internal static class Placeholder { } }
namespace CD { internal static class Placeholder { } }
namespace CD_Libraries { internal static class Placeholder { } }
namespace Files { internal static class Placeholder { } }
namespace BravaTor.Attributes { internal static class Placeholder { } }
namespace ConnectionLibrary.OperatingStates { internal static class Placeholder { } }
