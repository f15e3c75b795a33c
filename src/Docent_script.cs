using UnityEngine;

/// <summary>
/// The guide of BASE_09, the elevator and the ending. It talks and walks as ZeroScript does, and
/// in the ending its monologue's end is the moment the elevator arrives.
/// </summary>
public class Docent_script : ZeroScript
{
    bool Monologue_done;

    /// <summary>
    /// Typewriter finish callback: ZeroScript's, and once, when it ends the monologue, the ending
    /// manager moves on to DOCENT_MIDDLE.
    /// </summary>
    public new void done()
    {
        base.done();

        if (next_step == STEP.MONOLOGUE_DONE && !Monologue_done)
        {
            Monologue_done = true;

            foreach (EventManagerEnding Ending in FindObjectsOfType<EventManagerEnding>())
            {
                Ending.next_step = EventManagerEnding.STEP.DOCENT_MIDDLE;
            }
        }
    }
}
