// Stand-ins for the DOTween (DG.Tweening) and Prime31 plug-ins: imported, nothing in them called.
namespace DG.Tweening { }
namespace Prime31 { }
