/*
 * Records from the default microphone through Unity and converts the samples to and from AMR
 * frames with the native amrcodec library. StartRec begins one non-looping clip of up to 60
 * seconds. StopRec must follow it: it cuts the clip to the elapsed wall time, writes a 6-byte
 * header, then encodes the samples in 160-sample frames after it. Decode goes the other way,
 * walking the buffer frame by frame using the mode bits of each frame's first byte and the sizes
 * table. Each encode or decode pass opens its own native state and releases it before returning.
 */
using System;
using System.Runtime.InteropServices; 

using UnityEngine; 

public class AMRRecord  
{
    [DllImport("amrcodec")]
    private static extern IntPtr Decoder_Interface_init();

    [DllImport("amrcodec")]
    private static extern void Decoder_Interface_exit(IntPtr state);

    [DllImport("amrcodec")]
    private static extern void Decoder_Interface_Decode(IntPtr state, Byte[] inbuffer, Int16[] outbuffer, int bfi);

    [DllImport("amrcodec")]
    private static extern IntPtr Encoder_Interface_init(int dtx);

    [DllImport("amrcodec")]
    private static extern void Encoder_Interface_exit(IntPtr state);

    [DllImport("amrcodec")]
    private static extern int Encoder_Interface_Encode(IntPtr state, Mode mode, Int16[] speech, Byte[] outbuffer, int forceSpeech);
    
    /// <summary>
    /// Sample rate in Hz. The constructor clamps 8000 into the device's range, but StartRec
    /// replaces it with its own argument.
    /// </summary>
    public int m_iRecFrequency;
    
    /// <summary>
    /// The clip, the running flag and the start time are set by StartRec and read by StopRec; the
    /// flag makes StopRec do nothing unless a recording was started.
    /// </summary>
    AudioClip m_acRecClip;
    bool m_bStartVoiceRec;
    DateTime m_tRecStartTime;

    public AMRRecord()
    {

        m_iRecFrequency = 8000;
        int minfreq,maxfreq;
        // A null device name means the default microphone. A reported maximum of 0 is not used as
        // a cap, so only a nonzero maximum lowers the rate.
        Microphone.GetDeviceCaps(null, out minfreq, out maxfreq);
		if( m_iRecFrequency >maxfreq && maxfreq!=0 )
        {
            m_iRecFrequency = maxfreq;
        }
        if( m_iRecFrequency < minfreq)
        {
            m_iRecFrequency = minfreq;
        }
        m_bStartVoiceRec = false;
    }

    /// <summary>
    /// Thin forwarders to the native entry points. Each handle returned by an init call is passed
    /// to every decode or encode of that pass and then to the matching exit.
    /// </summary>
    IntPtr Decoder_Interface_init_unity()
    {
        return Decoder_Interface_init();
    }
    void Decoder_Interface_exit_unity(IntPtr state)
    {
        Decoder_Interface_exit(state);
    }
    void Decoder_Interface_Decode_unity(IntPtr state, Byte[] inbuffer, Int16[] outbuffer, int bfi)
    {
        Decoder_Interface_Decode(state, inbuffer, outbuffer, bfi);
    }
    IntPtr Encoder_Interface_init_unity(int dtx)
    {
        return Encoder_Interface_init(dtx);        
    }
    void Encoder_Interface_exit_unity(IntPtr state)
    {
        Encoder_Interface_exit(state);
    }
    int Encoder_Interface_Encode_unity(IntPtr state, Mode mode, Int16[] speech, Byte[] outbuffer, int forceSpeech)
    {
        return Encoder_Interface_Encode(state, mode, speech, outbuffer, forceSpeech);
    }

    public void StartRec( int freq= 8000)
    {
        m_iRecFrequency = freq;
        m_bStartVoiceRec = true;
        m_tRecStartTime = DateTime.Now;
        m_acRecClip = Microphone.Start(null,false,60,m_iRecFrequency);
    }

    /// <summary>
    /// Samples of the last recording, reallocated by each StopRec.
    /// </summary>
    float[] data;
  
    int m_iHeaderLength = 6;
    /// <summary>
    /// amrbuffer must hold the header plus every encoded frame, since its length is never checked
    /// here. length and seconds stay 0 when no recording is running.
    /// </summary>
    public void StopRec(Byte[] amrbuffer, out int length, out double seconds)
    {       
        length = 0;
        seconds = 0;
        if (m_bStartVoiceRec)
        {
            TimeSpan ts = DateTime.Now - m_tRecStartTime;
            Microphone.End(null);
            // Samples to keep = rate × elapsed seconds × channels, capped by the clip's size.
            // Example: 2.5 s at 8000 Hz mono gives 20000, while a 60 s mono clip caps at 480000.
            long ndatalength = Math.Min((long)(m_acRecClip.frequency * ts.TotalSeconds * m_acRecClip.channels), (long)m_acRecClip.samples * m_acRecClip.channels);
            seconds = ts.TotalSeconds;
            data = new float[ndatalength];
            Int16[] buf = new Int16[160];
            Byte[] outbuf = new Byte[160];
            m_acRecClip.GetData(data, 0);
            // Frame count is one more than the whole frames. 20000 samples give 125 + 1 = 126
            // passes; the last frame is zero-padded, and is all zeros when the count divides
            // evenly.
            long lcount = ndatalength / 160 + 1;
            IntPtr state = Encoder_Interface_init_unity(0);
            for (int i = 0; i < m_iHeaderLength; i++)
            {
                amrbuffer[i] = header[i];
            }
            length += m_iHeaderLength;
            for (int index = 0; index < lcount; index++)
            {
                for (int j = 0; j < 160; j++)
                {
                    if (index * 160 + j < ndatalength)
                    {
                        // Floats in -1..1 are scaled to the 16-bit range and truncated; 0.5
                        // becomes 16383.
                        buf[j] = (Int16)(data[index * 160 + j] * 32767f);
                    }
                    else
                    {
                        buf[j] = 0;
                    }
                }
                // Every frame uses Mode.MR122 with dtx 0; outlength is the number of bytes the
                // encoder wrote for this frame.
                int outlength = Encoder_Interface_Encode_unity(state, Mode.MR122, buf, outbuf, 0);
                for (int j = 0; j < outlength; j++)
                {
                    amrbuffer[length + j] = outbuf[j];
                }
                length += outlength;
            }            
            Encoder_Interface_exit_unity(state);    
            // Clearing the flag makes a second StopRec a no-op until StartRec runs again.
            m_bStartVoiceRec = false;
        }

       
    }
    static Byte[] header = { 0x23, 0x21, 0x41, 0x4d, 0x52, 0x0a };
    static int[] sizes = { 12, 13, 15, 17, 19, 20, 26, 31, 5, 6, 5, 5, 0, 0, 0, 0 };

    /// <summary>
    /// Decodes each frame into 160 samples, and stops at a truncated frame or when outbuffer is
    /// full. outlength counts samples, not bytes. A leading file header is skipped.
    /// </summary>
    public void Decode( Byte[] amrbuffer,int length, Int16[] outbuffer, out long outlength)
    {
        IntPtr state = Decoder_Interface_init_unity();
        int index = 0;
        int size = 0;
        int outcount = 0;
        
        outlength = 0;
        int inlength = Math.Min(length, amrbuffer.Length);
        // Starts after the header only when the whole header is present; otherwise the first byte
        // is read as a frame.
        for (index = StartsWithHeader(amrbuffer, inlength) ? m_iHeaderLength : 0; index < inlength; index++)
        {
            // Bits 3–6 of the frame's first byte pick the sizes entry, and the frame is that many
            // bytes plus the first byte. Example: bits equal to 7 pick 31, so 32 bytes are copied.
            size = sizes[(amrbuffer[index] >> 3) & 0x0f];
            if (index + size + 1 > inlength || outcount + 160 > outbuffer.Length)
            {
                break;
            }
            Int16[] outbuf = new Int16[160];
            Byte[] inbuf = new Byte[size + 1];
            for (int j = 0; j < size + 1; j++)
            {
                inbuf[j] = amrbuffer[index + j];
            }
            Decoder_Interface_Decode_unity(state, inbuf, outbuf, 0);
            for (int j = 0; j < 160; j++)
            {
                outbuffer[outcount + j] = outbuf[j];
            }            
            outcount += 160;
            outlength = outcount;
            // Together with the loop's index++ this skips all size + 1 bytes of the frame. An
            // entry of 0 still decodes a one-byte frame into 160 samples.
            index = index + size;
        }    
        Decoder_Interface_exit_unity(state);
    }    
    private bool StartsWithHeader(Byte[] buf, int len)
    {
        // Buffers shorter than the header are decoded from byte 0.
        if (len < m_iHeaderLength)
        {
            return false;
        }
        for (int i = 0; i < m_iHeaderLength; i++)
        {
            if (buf[i] != header[i])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Passed to the native encoder as its mode argument; StopRec only uses MR122.
    /// </summary>
    enum Mode  
    {  
        MR475 = 0,      /* 4.75 kbps   */  
        MR515,          /* 5.15 kbps   */  
        MR59,           /* 5.90 kbps   */  
        MR67,           /* 6.70 kbps   */  
        MR74,           /* 7.40 kbps   */  
        MR795,          /* 7.95 kbps   */  
        MR102,          /*10.2 kbps    */  
        MR122,          /*12.2 kbps    */  
        MRDTX,          /* DTX         */  
        N_MODES         /* Not Used    */  
    };  
}
