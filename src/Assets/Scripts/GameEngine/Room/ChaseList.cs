/*
 * Runs queued chase targets one after another through TrackPlayer.TrackPosition, using
 * MoveComplete as the completion callback that starts the next target. A null m_currentChase means
 * nothing is running, so AddChase starts at once only when idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChasePos
{
    public Vector3 pos;
    public float useTime;
}

public class ChaseList : MonoBehaviour
{
    Queue<ChasePos> m_queueChase = new Queue<ChasePos>();
    ChasePos m_currentChase;

    public void AddChase(Vector3 pos, float fUseTime)
    {
        ChasePos cp = new ChasePos();

        cp.pos = pos;
        cp.useTime = fUseTime;

        m_queueChase.Enqueue(cp);

        if (m_currentChase == null)
        {
            MoveComplete();
        }
    }

    void MoveComplete()
    {
        if (m_queueChase.Count > 0)
        {
            m_currentChase = m_queueChase.Dequeue();
            TrackPlayer.TrackPosition(gameObject, m_currentChase.pos, m_currentChase.useTime, MoveComplete);
        }
        else
        {
            m_currentChase = null;
        }
    }

    public void ClearChase()
    {
        // Only the queue is emptied; the chase already running continues to its end.
        m_queueChase.Clear();
    }

    public void StopCurrentChase()
    {
        // Stops the current move without starting the next one; queued targets wait until the next
        // AddChase.
        m_currentChase = null;
        TrackPlayer.Stop(gameObject);
    }
}
