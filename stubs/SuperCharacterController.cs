// Stand-ins for the two third-party character-controller types that src/SuperCollision.cs names.
// Nothing calls into them: bare types.
public class CollisionSphere {
}

public enum SuperCollisionType {
}
