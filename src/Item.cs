/*
 * The item moves along its local Z axis until it hits the Environment layer. It then plays "itam",
 * stops, becomes kinematic and turns into a stationary jump pad. Player-layer contacts go to
 * ItemReactions on the Player-tagged object, depending on Items. A jump pad launches the player
 * and stays. A throwable launches the player and is destroyed. A shootable reports a weapon pickup
 * and is destroyed. A character_weapon contact destroys the item.
 */
using UnityEngine;

public class Item : MonoBehaviour
{

    public float speed = 10;

    Rigidbody myRB;

    public bool groundTouched;

    Renderer myRend;
    public Material Mat_Jumppad;
    public Material Mat_Weapon;

    GameObject Character;

    Animation myanim;

    public enum ItemEnum
    {
        Jump_stationary,
        Jump_throwable,
        Jump_shootable
    }

    public ItemEnum Items;

    /// <summary>
    /// Only the stationary and shootable states change the material. Jump_throwable keeps the
    /// current one. myRend is set in Start, so this needs Start to have run.
    /// </summary>
    public void SetState(ItemEnum c_Item)
    {
        Items = c_Item;

        switch (Items)
        {
            case ItemEnum.Jump_stationary:
                myRend.material = Mat_Jumppad;
                break;

            case ItemEnum.Jump_shootable:
                myRend.material = Mat_Weapon;
                break;
        }
    }

    // Use this for initialization
    void Awake()
    {

    }
    void Start()
    {
        myanim = GetComponent<Animation>();
        myRB = GetComponent<Rigidbody>();
        myRend = GetComponent<Renderer>();
        // Character is the object tagged Player, while the collision checks below test the Player
        // layer, so the two must match up in the scene.
        Character = GameObject.FindGameObjectWithTag("Player");


    }

    // Update is called once per frame
    void Update()
    {
        if (!groundTouched)
        {
            // Translate uses local space, so the item moves along its own forward axis at speed
            // units per second.
            myRB.transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
        }
        else
        {
            return;
        }
    }

    void OnCollisionEnter(Collision collision)
    {

        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Environment"))
        {
            myanim.Play("itam");
            // Setting groundTouched stops the movement in Update, and isKinematic takes the body
            // out of physics simulation.
            groundTouched = true;
            myRB.isKinematic = true;
            // After landing the state is always Jump_stationary, so the throwable and shootable
            // branches apply only before ground contact.
            SetState(ItemEnum.Jump_stationary);
        }

        else if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Player") && Items == ItemEnum.Jump_stationary)
        {
            // The pad is not destroyed, so it can launch the player again.
            Character.GetComponent<ItemReactions>().EnterJumppdad();
        }

        else if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Player") && Items == ItemEnum.Jump_throwable)
        {
            // Destroy is deferred to the end of the frame, so the reaction call below still runs.
            Destroy(gameObject);
            Character.GetComponent<ItemReactions>().EnterJumppdad();
        }
        else if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Player") && Items == ItemEnum.Jump_shootable)

        {
            Destroy(gameObject);
            Character.GetComponent<ItemReactions>().WeaponCollected();
            
        }
        else if (collision.collider.gameObject.layer == LayerMask.NameToLayer("character_weapon"))
        {
            Destroy(gameObject);
        }


    }



}
