// Stand-ins for the namespaces Tacticsoft and UnityEngine.UI, which MeleeEnemyController names
// and uses nothing from. A namespace exists for a referencing project only when it holds a type.
namespace Tacticsoft
{
	internal class Placeholder
	{
	}
}

namespace UnityEngine.UI
{
	internal class Placeholder
	{
	}
}
