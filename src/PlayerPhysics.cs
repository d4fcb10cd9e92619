/*
 * Moves the object by a requested 2D amount, stopping short of colliders in collisionMask. Move
 * casts three vertical rays from the box collider's left, middle and right, in the direction of y,
 * then three horizontal rays from its bottom, middle and top. Each hit shortens that axis so a
 * skin-width gap remains. A final diagonal ray from the leading corner catches corners the
 * straight rays miss. The results are kept in grounded, movementStopped and finalTransform.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPhysics : MonoBehaviour
{
    public LayerMask collisionMask;
    public bool grounded;
    /// <summary>
    /// Gap left between the collider and an obstacle; each ray reaches the move length plus this.
    /// </summary>
    public float skin = 0.005f;
    public Vector2 finalTransform;
    public Vector3 center, size;
    public RaycastHit hit;
    public bool movementStopped;

    public virtual void Move(Vector2 amountToMove){
        float x = amountToMove.x;
        float y = amountToMove.y;
        Vector3 position = transform.position;
        size = ((BoxCollider) GetComponent (typeof(BoxCollider))).size;
        center = ((BoxCollider) GetComponent (typeof(BoxCollider))).center;

        grounded = false;

        // Mathf.Sign returns 1 for zero, so a zero y casts upward.
        int directionY = (int)Mathf.Sign(y);
        for(int i = 0; i < 3; i++){
            // i = 0, 1, 2 places origins at the left edge, middle and right edge; with position 0,
            // center 0 and size.x 1, that is -0.5, 0 and 0.5.
            float rayOriginX = position.x 
                + center.x - size.x/2 
                + (size.x/2) * i;
            float rayOriginY = position.y 
                + center.y + size.y/2 * directionY;
            Ray ray = new Ray(new Vector2(rayOriginX, rayOriginY), new Vector2(0, directionY));
            Debug.DrawRay(ray.origin, ray.direction);
            if(Physics.Raycast(ray, out hit, Mathf.Abs(y)+skin, collisionMask))
            {
                float _distance = Vector2.Distance(ray.origin, hit.point);
                // Stops skin short of the hit: y -0.3 with a hit 0.2 away becomes -0.195. A hit on
                // the way up also sets grounded.
                if(_distance > skin)
                    y = _distance * directionY - skin * directionY;
                else
                    y = 0;
                grounded = true;
                break;
            }
        }

        // horizontal Y Collider
        int directionX = (int)Mathf.Sign(x);
        for(int i = 0; i < 3; i++){
            // Reset on each ray; the break after a hit leaves it true.
            movementStopped = false;
            float rayOriginY = position.y 
            + center.y - size.y/2 
            + (size.y/2) * i;
            
            float rayOriginX = position.x 
            + center.x + size.x/2 * directionX;

            Ray ray = new Ray(new Vector2(rayOriginX, rayOriginY), new Vector2(directionX, 0));
            if(Physics.Raycast(ray, out hit, Mathf.Abs(x)+skin, collisionMask))
            {
                float _distance = Vector2.Distance(ray.origin, hit.point);
                if(_distance > skin)
                    x = _distance * directionX - skin * directionX; 
                else 
                    x = 0;
                movementStopped = true;
                break;
            }
        }
        
        // The corner check runs whenever either axis was unblocked.
        if(!grounded || !movementStopped){
            Vector3 playerDir = new Vector3(x,y);

            Ray ray = new Ray(new Vector2(position.x + center.x + size.x/2 * directionX, position.y+ center.y + size.y/2 * directionY), playerDir.normalized);
            // Casts along the combined move for its full length; a hit zeroes only y and marks
            // grounded.
            if(Physics.Raycast(ray, Mathf.Sqrt(x*x + y*y),collisionMask)){
                y = 0;
                grounded = true;
            }
        }

        finalTransform = new Vector2(x,y);
        // Translate defaults to the object's own axes, so the move is applied in local space.
        transform.Translate(finalTransform);
    }
    
    public virtual void Main(){
    }
}
