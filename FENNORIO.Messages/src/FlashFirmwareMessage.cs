/*
 * Flashes memory one step at a time: the caller calls Step repeatedly, and each call does one
 * gateway action and chooses the next state. The sequence is start programming, then for each
 * parameter set the memory transfer address, clear its MemoryLength and send its RawBytes in
 * chunks, and finally reset. _index, _offset and _lastAddress carry the position between calls, so
 * Step must keep being called until it returns false.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;
    using FENNORIO.Configuration;

    /// <summary>
    /// Programs each parameter's RawBytes into the ECM's flash at its address (clear, then send in
    /// chunks), then resets the ECM. Progress counts the bytes sent.
    /// </summary>
    public class FlashFirmwareMessage : BelderiaMessage
    {
        /// <summary>
        /// The largest chunk per send; a 2600-byte block goes out as 1024, 1024 and 552 bytes.
        /// </summary>
        private const int CHUNK_SIZE = 0x400;

        private int _index;
        private uint _offset;
        private uint _lastAddress;
        private bool _counted;

        public FlashFirmwareMessage()
            : this(MessageUsage.FlashFirmware)
        {
        }

        protected FlashFirmwareMessage(MessageUsage usage)
            : base(usage)
        {
            this.StepState = FlashFirmwareMessage.StepValues.Start;
        }

        private enum StepValues
        {
            Start,
            SetMTA,
            Clear,
            Send,
            Reset,
            Finished
        }

        public override Boolean Step()
        {
            IGatewayResponse response = null;
            FlashFirmwareMessage.StepValues nextStep = FlashFirmwareMessage.StepValues.Finished;

            switch ((FlashFirmwareMessage.StepValues)this.StepState)
            {
                case FlashFirmwareMessage.StepValues.Start:
                    response = this.Gateway.ProgramStart();
                    // With no parameters the run goes straight from start to reset.
                    nextStep = (this.Count > 0) ? FlashFirmwareMessage.StepValues.SetMTA : FlashFirmwareMessage.StepValues.Reset;
                    break;

                case FlashFirmwareMessage.StepValues.SetMTA:
                    response = this.Gateway.SetMTA(this[_index].MemoryAddress);
                    // As TransmitSize counts: not a block at the address of the one counted before.
                    _counted = (this[_index].MemoryAddress != _lastAddress);
                    if (_counted)
                    {
                        _lastAddress = this[_index].MemoryAddress;
                    }
                    nextStep = FlashFirmwareMessage.StepValues.Clear;
                    break;

                case FlashFirmwareMessage.StepValues.Clear:
                    response = this.Gateway.ProgramClear(this[_index].MemoryLength);
                    nextStep = FlashFirmwareMessage.StepValues.Send;
                    break;

                case FlashFirmwareMessage.StepValues.Send:
                    byte[] data = this[_index].RawBytes;
                    // The last chunk of a block is shorter: its size is the smaller of the chunk
                    // size and the bytes left after _offset.
                    byte[] chunk = new byte[Math.Min(CHUNK_SIZE, data.Length - _offset)];
                    Array.Copy(data, _offset, chunk, 0, chunk.Length);
                    response = Config.Instance.IsKW ? this.Gateway.KWProgramSend(chunk) : this.Gateway.ProgramSend(chunk);
                    // Only successful sends of counted blocks add to progress, so a block at the
                    // same address as the one counted before is not counted twice.
                    if (response.Success && _counted)
                    {
                        this.OnProgress((uint)chunk.Length);
                    }
                    _offset += (uint)chunk.Length;
                    nextStep = FlashFirmwareMessage.StepValues.Send;
                    // The block is done: _offset goes back to 0 for the next block, and _index
                    // moves on or, past the last parameter, the run goes to reset.
                    if (_offset >= data.Length)
                    {
                        _offset = 0;
                        nextStep = (++_index < this.Count) ? FlashFirmwareMessage.StepValues.SetMTA : FlashFirmwareMessage.StepValues.Reset;
                    }
                    break;

                case FlashFirmwareMessage.StepValues.Reset:
                    response = this.Gateway.ProgramReset();
                    nextStep = FlashFirmwareMessage.StepValues.Finished;
                    break;
            }

            this.HandleResponse(response, nextStep);
            base.Step();
            // Returns true until StepState, as left by HandleResponse, is Finished.
            return ((FlashFirmwareMessage.StepValues)this.StepState) != FlashFirmwareMessage.StepValues.Finished;
        }
    }
}
