using UnityEngine;

/// <summary>
/// Movable dew piece of the control-tile stages. Control_manager_script gives it a Next_position
/// read from one of its four probes and asks for MOVE; it then walks that one tile at the player's
/// pace and returns to NONE.
/// </summary>
public class Dew_5_stage_script : MonoBehaviour
{
    public enum STEP
    {
        NONE = -1,
        MOVE,
        NUM
    };
    public STEP step = STEP.NONE;
    public STEP next_step = STEP.NONE;

    /// <summary>
    /// Colour code read by the probes' bridge rules: 1 black, 2 white, -1 once the player has
    /// taken the piece.
    /// </summary>
    public int playercolor;

    public Dew_ray_up ray_up;
    public Dew_ray_down ray_down;
    public Dew_ray_left ray_left;
    public Dew_ray_right ray_right;

    public Vector3 Next_position;
    Vector3 Now_position;

    /// <summary>
    /// Move progress, as the player's: reset to 0 when a move starts and growing by 2 per second,
    /// so one tile takes 0.5 s.
    /// </summary>
    float speed;

    void Awake()
    {
        ray_up = GetComponentInChildren<Dew_ray_up>();
        ray_down = GetComponentInChildren<Dew_ray_down>();
        ray_left = GetComponentInChildren<Dew_ray_left>();
        ray_right = GetComponentInChildren<Dew_ray_right>();
    }

    void Update()
    {
        speed += Time.deltaTime * 2;

        while (next_step != STEP.NONE)
        {
            step = next_step;
            next_step = STEP.NONE;

            switch (step)
            {
                case STEP.MOVE:
                    // The walk starts from where the piece stands now.
                    Now_position = GetComponent<Transform>().localPosition;
                    speed = 0;
                    break;
            }
        }

        switch (step)
        {
            case STEP.MOVE:
                // Lerp clamps at 1, so the piece lands exactly on Next_position.
                GetComponent<Transform>().localPosition = Vector3.Lerp(Now_position, Next_position, speed);

                if (GetComponent<Transform>().localPosition == Next_position)
                {
                    step = STEP.NONE;
                }
                break;
        }
    }
}
