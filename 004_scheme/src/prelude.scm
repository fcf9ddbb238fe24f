;; The list procedures that Globals does not bind.
(define (list . items) items)
(define call/cc call-with-current-continuation)
