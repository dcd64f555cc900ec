// EasyTouch replacement: declarations; members live in the files beside this one (EasyTouch.cs, Gesture.cs, ETCInput.cs).
namespace HedgehogTeam.EasyTouch { public partial class Gesture {} }
