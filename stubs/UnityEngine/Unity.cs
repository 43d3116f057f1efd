// Stand-in for the Unity engine's Unity namespace, which SafePlayer names in a using.
namespace Unity;
